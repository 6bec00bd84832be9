/*
 * Extends PaginationInfo with an inventory display filter, an inventory mode and a load-everything
 * switch. The constructor sets ID sort, all criteria and the all-assets mode. It also reads the
 * last inventory date from settings each time an instance is created.
 */
using System;
using System.Globalization;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Utils
{
	public class InventoryPaginationInfo : PaginationInfo
	{
		private readonly DateTime inventoryStartDate = DateTime.MinValue;

		public InventoryPaginationInfo()
		{
			SortOrder = "ID";
			DisplayCriteria = Criteria.All;
			SelectedInventoryMode = InventoryMode.InventoryAllAssets;

			if (inventoryStartDate == DateTime.MinValue)
			{
				SettingsManager settingsManager = new SettingsManager();
				string value = settingsManager.GetValue(SettingsType.LastInventoryDate);
				if (!string.IsNullOrEmpty(value))
				{
					// The stored setting must match the invariant "u" pattern, or ParseExact
					// throws a FormatException and construction fails.
					inventoryStartDate = DateTime.ParseExact(value, "u", CultureInfo.InvariantCulture);
				}
			}
		}

		public enum Criteria
		{
			Read,
			UnRead,
			Expected,
			UnExpected,
			All,
			WithLowBeaconBatteryLevel,
			UnReadInCurrentInventoryCycle,
			// The names the core uses for the same values.
			Unexpected = UnExpected,
			LowBeaconBattery = WithLowBeaconBatteryLevel,
			UnreadInCurrentCycle = UnReadInCurrentInventoryCycle
		}

		public Criteria DisplayCriteria { get; set; }
		public InventoryMode SelectedInventoryMode { get; set; }
		public enum InventoryMode
		{
			InventoryAllAssets = 1,
			InventoryUnreadAssets,
			AssetStatusCheck,
			InventoryExpectedAssets,
			// The names the core uses for the same values; the Only* modes are the fallbacks a
			// user without the right to the mode before gets.
			AllAssets = InventoryAllAssets,
			UnreadAssets = InventoryUnreadAssets,
			ExpectedAssets = InventoryExpectedAssets,
			/// <summary>
			/// Aliases share numeric values with the original members, so code that switches on the
			/// value cannot tell OnlyFound apart from InventoryUnreadAssets.
			/// </summary>
			OnlyFound = InventoryUnreadAssets,
			OnlyMissed = InventoryExpectedAssets,
			OnlyUnexpected = AssetStatusCheck
		}

		public bool LoadAllPages { get; set; }
		public int InventoryPaginationSize
		{
			get
			{
				// The setter writes the static base PaginationSize. Setting it on one instance
				// therefore changes the page size for every PaginationInfo.
				return LoadAllPages
					? int.MaxValue - 10
					: PaginationSize;
			}
			set { PaginationSize = value; }
		}
	}
}
