/*
 * Reads and writes the inventory mode and inventory type, stored as invariant integer strings in
 * the settings store. Unreadable values fall back to defaults. GetInventoryType then narrows the
 * chosen type step by step to what the current user's permissions allow.
 */
using DrabeLix.Client;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;

namespace DrabeLix.Core.Synchronization
{
	public class InventoryModeManager
	{
		public InventoryMode GetInventoryMode()
		{
			try
			{
				// A missing or non-numeric value makes Parse throw and gives Located; a number not
				// defined in the enum is cast without error and returned.
				return (InventoryMode) int.Parse(new SettingsManager().GetValue(SystemParameters.InventoryMode));
			}
			catch (System.Exception)
			{
				//Return default value - Located mode
				return InventoryMode.Located;
			}
		}

		public void SetInventoryMode(InventoryMode inventoryMode)
		{
			new SettingsManager().SetValue(SystemParameters.InventoryMode, ((int) inventoryMode).ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public InventoryPaginationInfo.InventoryMode GetInventoryType(InventoryPaginationInfo.InventoryMode? serverMode)
		{
			InventoryPaginationInfo.InventoryMode result;
			try
			{
				result =
					(InventoryPaginationInfo.InventoryMode)
						int.Parse(new SettingsManager().GetValue(SystemParameters.InventoryType));
			}
			catch (System.Exception)
			{
				// The server's mode is used only when no readable local value exists; AllAssets is
				// the last fallback.
				result = serverMode.HasValue ? serverMode.Value : InventoryPaginationInfo.InventoryMode.AllAssets;
			}

			// The three checks run in order, so one call can step down several levels: AllAssets
			// with all three permissions false ends as OnlyUnexpected. A permission with no value
			// leaves the result unchanged.
			if (result == InventoryPaginationInfo.InventoryMode.AllAssets)
			{
				if (AppServiceInfo.Instance.User.CanInventoryAllAssets.HasValue)
				{
					if (!AppServiceInfo.Instance.User.CanInventoryAllAssets.Value)
					{
						result = InventoryPaginationInfo.InventoryMode.OnlyFound;
					}
				}
			}

			if (result == InventoryPaginationInfo.InventoryMode.OnlyFound)
			{
				if (AppServiceInfo.Instance.User.CanInventoryUnreadAssets.HasValue)
				{
					if (!AppServiceInfo.Instance.User.CanInventoryUnreadAssets.Value)
					{
						result = InventoryPaginationInfo.InventoryMode.OnlyMissed;
					}
				}
			}

			if (result == InventoryPaginationInfo.InventoryMode.OnlyMissed)
			{
				if (AppServiceInfo.Instance.User.CanInventoryExpectedAssetsOnly.HasValue)
				{
					if (!AppServiceInfo.Instance.User.CanInventoryExpectedAssetsOnly.Value)
					{
						result = InventoryPaginationInfo.InventoryMode.OnlyUnexpected;
					}
				}
			}

			return result;
		}

		public void SetInventoryType(InventoryPaginationInfo.InventoryMode inventoryType)
		{
			new SettingsManager().SetValue(SystemParameters.InventoryType, ((int) inventoryType).ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
