/*
 * Backs one row of the offline inventory list: it keeps the row's bindable state and derives
 * display flags from it. Each overridden setter stores its value and raises change notifications
 * for itself and for every flag computed from it, so bound views refresh together. ImageIndex
 * picks one of seven status flags, InventoryType drives the standard/inventoried tag flags, and
 * the beacon battery level is bucketed into a gauge value. UpdateState runs the base refresh and
 * then reloads the battery level from the asset. Selecting the row hands it back to the owning
 * OfflineInventoryViewModel.
 */
using System;
using System.Linq;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Core.Interfaces;

namespace DrabeLix.Core.ViewModels
{
	public partial class OfflineInventoryItemViewModel : InventoryItemViewModel
	{
		/// <summary>
		/// Owning list view model; DoSelectItemCommand forwards selection of this row to it.
		/// </summary>
		readonly OfflineInventoryViewModel viewModel;

		/// <summary>
		/// Backing fields for the overridden properties; the base constructors may already assign
		/// these properties, so the setters below run during construction.
		/// </summary>
		string assetName;

		bool isEpcAssigned;

		bool isBeaconIdAssigned;

		bool isUpcAssigned;

		bool isInventoriedBeaconId;

		bool isInventoriedEpc;

		bool isInventoriedUpc;

		int imageIndex;

		int beaconBatteryLevel;

		int beaconBatteryLevelImageIndex;

		int beaconCriticalBatteryLevel;

		InventoryType inventoryType;

		/// <summary>
		/// Builds a row from a tag found by a reader rather than from a stored asset.
		/// </summary>
		public OfflineInventoryItemViewModel(OfflineInventoryViewModel inventoryViewModel, IInventoryData inventoryData, TagFound tag, Func<string, UpcEpcAssociation> getUpcEpcAssociationByBeaconID)
			: base(inventoryData, tag, getUpcEpcAssociationByBeaconID)
		{
			this.viewModel = inventoryViewModel;
		}

		/// <summary>
		/// Builds a row from a stored asset, passing the status-check and expected-assets flags and
		/// dates on to the base.
		/// </summary>
		public OfflineInventoryItemViewModel(OfflineInventoryViewModel inventoryViewModel, IInventoryData inventoryData, Asset asset, bool isAssetStatusCheck, DateTime assetStatusCheckDate, bool inventoryExpectedAssets, DateTime inventoryExpectedAssetsDate, Func<string, UpcEpcAssociation> getUpcEpcAssociationByBeaconID)
			: base(inventoryData, asset, isAssetStatusCheck, assetStatusCheckDate, inventoryExpectedAssets, inventoryExpectedAssetsDate, getUpcEpcAssociationByBeaconID)
		{
			this.viewModel = inventoryViewModel;
		}

		#region Public Properties

		public IMvxCommand SelectItemCommand
		{
			// Each read returns a new command instance, which runs DoSelectItemCommand.
			get { return new MvxRelayCommand(DoSelectItemCommand); }
		}

		public override string AssetName
		{
			get { return assetName; }
			set
			{
				assetName = value;
				RaisePropertyChanged(() => AssetName);
			}
		}

		public override bool IsBeaconIdAssigned
		{
			get { return isBeaconIdAssigned; }
			set
			{
				isBeaconIdAssigned = value;
				RaisePropertyChanged(() => IsBeaconIdAssigned);
			}
		}

		public override bool IsEpcAssigned
		{
			get { return isEpcAssigned; }
			set
			{
				isEpcAssigned = value;
				RaisePropertyChanged(() => IsEpcAssigned);
				// IsEpcUnAssigned is the negation of IsEpcAssigned, so it must be re-announced
				// whenever this changes.
				RaisePropertyChanged(() => IsEpcUnAssigned);
			}
		}

		public override bool IsUpcAssigned
		{
			get { return isUpcAssigned; }
			set
			{
				isUpcAssigned = value;
				RaisePropertyChanged(() => IsUpcAssigned);
			}
		}

		public bool IsStandardUpc
		{
			// True when a UPC is assigned and the inventory type is anything but Epc; for example,
			// an assigned UPC with type BeaconId gives true.
			get { return InventoryType != InventoryType.Epc && IsUpcAssigned; }
		}

		public bool IsStandardEpc
		{
			get { return InventoryType != InventoryType.Upc && IsEpcAssigned; }
		}

		public bool IsStandardBeaconId
		{
			get { return InventoryType != InventoryType.BeaconId && IsBeaconIdAssigned; }
		}

		public bool IsInventoriedUpc
		{
			// True only when the inventory type is exactly Upc and a UPC is assigned, so with type
			// Upc both this and IsStandardUpc can be true.
			get { return InventoryType == InventoryType.Upc && IsUpcAssigned; }
		}

		public bool IsInventoriedEpc
		{
			get { return InventoryType == InventoryType.Epc && IsEpcAssigned; }
		}

		public bool IsInventoriedBeaconId
		{
			get { return InventoryType == InventoryType.BeaconId && IsBeaconIdAssigned; }
		}

		public bool IsEpcUnAssigned
		{
			get { return !IsEpcAssigned; }
		}

		/// <summary>
		/// ImageIndex is a status code: 0 to 6 each select exactly one of the flags below, and any
		/// other value leaves all seven false.
		/// </summary>
		public override int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				imageIndex = value;
				RaisePropertyChanged(() => ImageIndex);
				// The seven flags are computed from ImageIndex, so all of them are re-announced on
				// every change.
				RaisePropertyChanged(() => AssetFound);
				RaisePropertyChanged(() => AssetFoundInWrongPlace);
				RaisePropertyChanged(() => AssetAssignedToExternalPlacement);
				RaisePropertyChanged(() => AssetMovedFromDifferentHigherLevelLocation);
				RaisePropertyChanged(() => UpcTag);
				RaisePropertyChanged(() => EpcTag);
				RaisePropertyChanged(() => BeaconIDTag);
			}
		}

		public bool AssetFound
		{
			get { return ImageIndex == 0; }
		}

		public bool AssetFoundInWrongPlace
		{
			get { return ImageIndex == 1; }
		}

		public bool AssetAssignedToExternalPlacement
		{
			get { return ImageIndex == 2; }
		}

		public bool AssetMovedFromDifferentHigherLevelLocation
		{
			get { return ImageIndex == 3; }
		}

		public bool UpcTag
		{
			get { return ImageIndex == 4; }
		}

		public bool EpcTag
		{
			get { return ImageIndex == 5; }
		}

		public bool BeaconIDTag
		{
			get { return ImageIndex == 6; }
		}

		public int BeaconCriticalBatteryLevel
		{
			get { return beaconCriticalBatteryLevel; }
			set
			{
				beaconCriticalBatteryLevel = value;
				RaisePropertyChanged(() => BeaconCriticalBatteryLevel);
				// LowBeaconBattery compares against this threshold, so it is re-announced too.
				RaisePropertyChanged(() => LowBeaconBattery);
			}
		}

		public int BeaconBatteryLevel
		{
			get { return beaconBatteryLevel; }
			set
			{
				beaconBatteryLevel = value;
				// The gauge bucket is recomputed before the notifications, so listeners reading
				// BeaconBatteryLevelImageIndex already see the new bucket.
				UpdateBeaconBatteryLevelImageIndex(value);
				RaisePropertyChanged(() => BeaconBatteryLevel);
				RaisePropertyChanged(() => LowBeaconBattery);
			}
		}

		public int BeaconBatteryLevelImageIndex
		{
			get { return beaconBatteryLevelImageIndex; }
			set
			{
				beaconBatteryLevelImageIndex = value;
				RaisePropertyChanged(() => BeaconBatteryLevelImageIndex);
				RaisePropertyChanged(() => BeaconBatteryLevelIs10Percent);
				RaisePropertyChanged(() => BeaconBatteryLevelIs25Percent);
				RaisePropertyChanged(() => BeaconBatteryLevelIs50Percent);
				RaisePropertyChanged(() => BeaconBatteryLevelIs75Percent);
				RaisePropertyChanged(() => BeaconBatteryLevelIs100Percent);
			}
		}

		/// <summary>
		/// Each gauge flag matches one bucket exactly; a bucket of 0 (level below 1) leaves all
		/// five flags false.
		/// </summary>
		public bool BeaconBatteryLevelIs10Percent
		{
			get { return BeaconBatteryLevelImageIndex == 10; }
		}

		public bool BeaconBatteryLevelIs25Percent
		{
			get { return BeaconBatteryLevelImageIndex == 25; }
		}

		public bool BeaconBatteryLevelIs50Percent
		{
			get { return BeaconBatteryLevelImageIndex == 50; }
		}

		public bool BeaconBatteryLevelIs75Percent
		{
			get { return BeaconBatteryLevelImageIndex == 75; }
		}

		public bool BeaconBatteryLevelIs100Percent
		{
			get { return BeaconBatteryLevelImageIndex == 100; }
		}

		public bool LowBeaconBattery
		{
			get
			{
				// Both values must be positive, so a zero reading or an unset threshold never
				// reports low; e.g. threshold 20 and level 15 gives true, level 0 gives false.
				return BeaconCriticalBatteryLevel > 0 && BeaconBatteryLevel > 0 && BeaconCriticalBatteryLevel > BeaconBatteryLevel;
			}
		}

		public override InventoryType InventoryType
		{
			get { return inventoryType; }
			set
			{
				inventoryType = value;
				RaisePropertyChanged(() => InventoryType);
				RaisePropertyChanged(() => IsStandardEpc);
				RaisePropertyChanged(() => IsStandardUpc);
				RaisePropertyChanged(() => IsStandardBeaconId);
				RaisePropertyChanged(() => IsInventoriedEpc);
				RaisePropertyChanged(() => IsInventoriedUpc);
				RaisePropertyChanged(() => IsInventoriedBeaconId);
			}
		}

		public bool CanFindByBeacon
		{
			get
			{
				// Beacon search needs both a supported beacon reader and beacon support switched
				// on in the asset configuration; a null configuration counts as off.
				bool flag =
                    BeaconReaderFactory.Instance.Supported &&
					ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration?.BeaconDevicesSupport == true;

				if (!flag)
				{
					return false;
				}

				// The checks go from cheapest to costliest: row flags first, then the asset's tag
				// list, which may need loading.
				if (IsBeaconIdAssigned)
				{
					return true;
				}

				if (BeaconIDTag)
				{
					return true;
				}

				var asset = Asset;
				var configuration = ConfigurationManager.Instance.ApplicationConfiguration?.AssetConfiguration;
				if (asset != null && configuration?.MultipleAssetTagsSupport == true)
				{
					// load them if they are not loaded yet
					if (asset.AssetTags == null || asset.AssetTags.Count == 0)
					{
						try
						{
							// The loaded tags are stored on the asset, so later reads skip this
							// lookup unless the list comes back empty.
							asset.AssetTags = new AssetTagsManager().GetItemsByAssetId(asset.ID, asset.GuidID);
						}
						catch
						{
							// A failed tag load means the beacon state cannot be known, so the
							// search is not offered.
							return false;
						}
					}

					if (asset.AssetTags?.Count > 0)
					{
						// With several tags per asset, any one tag with a beacon ID is enough.
						return asset.AssetTags.Any(tag => tag.BeaconIdAssigned);
					}
				}

				return false;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The base refresh runs first so the asset it updates is current before the battery level
		/// is read from it.
		/// </summary>
		public override void UpdateState()
		{
			base.UpdateState();
			UpdateBeaconBatteryLevel();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Shows the battery charge the asset's beacon last reported, or the stored charge when the
		/// device reported none.
		/// </summary>
		void UpdateBeaconBatteryLevel()
		{
			// Falls back from the device-reported charge to the stored charge to 0; e.g. device
			// null and stored 40 gives 40, which the setter then maps to bucket 50.
			BeaconBatteryLevel = Asset?.VatBatteryChargeFromDevice ?? Asset?.VatBatteryCharge ?? 0;
		}

		/// <summary>
		/// Maps a charge percentage to one of five gauge buckets: 85 and above gives 100, 65–84
		/// gives 75, 35–64 gives 50, 15–34 gives 25, 1–14 gives 10. Anything below 1 keeps 0, so no
		/// gauge flag is set; e.g. 70 gives 75 and 120 gives 100.
		/// </summary>
		void UpdateBeaconBatteryLevelImageIndex(int batteryLevel)
		{
			int beaconAngle = 0;

			if (batteryLevel >= 85)
			{
				beaconAngle = 100;
			}
			else if (batteryLevel < 85 && batteryLevel >= 65)
			{
				beaconAngle = 75;
			}
			else if (batteryLevel < 65 && batteryLevel >= 35)
			{
				beaconAngle = 50;
			}
			else if (batteryLevel < 35 && batteryLevel >= 15)
			{
				beaconAngle = 25;
			}
			else if (batteryLevel < 15 && batteryLevel >= 1)
			{
				beaconAngle = 10;
			}

			BeaconBatteryLevelImageIndex = beaconAngle;
		}

		int? CalculateBatteryLevel(int? batteryChargeFromDevice, int? vatBatteryCharge, UpcEpcAssociation association)
		{
			if (association?.BatteryStartDate != null && association.BatteryLife != null)
			{
				if (association.BatteryLife <= 0)
				{
					return batteryChargeFromDevice ?? vatBatteryCharge;
				}
				else
				{
					try
					{
						if (batteryChargeFromDevice == 0)
						{
							batteryChargeFromDevice = null;
						}

						double hundred = batteryChargeFromDevice ?? 100;
						double daysInAYear = 1;

						var days = (DateTime.UtcNow - association.BatteryStartDate.Value).TotalDays;
						int result = (int)Math.Min(hundred, (daysInAYear - days / association.BatteryLife.Value) * 100);

						if (result < 0)
						{
							return 1;
						}
						else if (result > 100)
						{
							return 100;
						}
						else
						{
							return result;
						}
					}
					catch (Exception)
					{
						return batteryChargeFromDevice;
					}
				}
			}

			return batteryChargeFromDevice ?? vatBatteryCharge;
		}

		/// <summary>
		/// Called by SelectItemCommand; the owning list view model decides what selection does.
		/// </summary>
		void DoSelectItemCommand()
		{
			viewModel.DoSelectItemCommand(this);
		}
		#endregion
	}
}
