/*
 * Wraps one asset tag for display and editing in a list owned by a parent tags view model. Edits
 * are written straight into the wrapped tag, and a change notification is raised for each text
 * derived from the edited value. Whether RFID and beacon fields count is read once from the asset
 * configuration at construction. Those two flags decide the formatted lines, the two-row layout
 * and the combined display text. Selection is forwarded to the parent, which receives this wrapper
 * itself.
 */
using System;
using Cirrious.MvvmCross.Commands;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;

namespace DrabeLix.Core.ViewModels
{
    public class AssetTagViewModel : BaseViewModel
    {
        #region Constructors and Destructor

        /// <summary>
        /// The wrapped entity; the setters write into it, and GetAssetTag returns this same
        /// reference, so callers see every edit made through this wrapper.
        /// </summary>
        private readonly AssetTag assetTag;
        private readonly AssetTagsViewModel viewModel;
        private AssetTagModificationType modificationType;
        private readonly bool rfidSupport;
        private readonly bool bleSupport;

        public AssetTagViewModel(AssetTagsViewModel viewModel, AssetTag assetTag)
        {
            this.viewModel = viewModel;
            this.assetTag = assetTag;
            ModificationType = AssetTagModificationType.None;

            // Both flags are false when there is no configuration, and they are never refreshed,
            // so a configuration change after construction does not affect this item.
            rfidSupport = AssetContext.Instance.AssetConfiguration != null && AssetContext.Instance.AssetConfiguration.RfidSupport;
            bleSupport = AssetContext.Instance.AssetConfiguration != null && AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport;
        }

        #endregion

        #region Commands

        public IMvxCommand SelectItemCommand
        {
            get
            {
                // A new relay command is built on every read of the property.
                return new MvxRelayCommand(this.DoSelectItemCommand);
            }
        }

        #endregion

        #region Public properties

        public int Id
        {
            get
            {
                return assetTag.ID;
            }
        }

        public bool Added
        {
            get
            {
                return ModificationType == AssetTagModificationType.Added;
            }
        }

        public bool Deleted
        {
            get
            {
                return ModificationType == AssetTagModificationType.Deleted;
            }
        }

        public bool Normal
        {
            get
            {
                return ModificationType == AssetTagModificationType.None;
            }
        }

        public AssetTagModificationType ModificationType
        {
            get
            {
                return modificationType;
            }

            set
            {
                // Added, Deleted and Normal are computed from this value, so all four are notified
                // together; assigning the same value again still raises all four notifications.
                modificationType = value;
                this.RaisePropertyChanged(() => ModificationType);
                this.RaisePropertyChanged(() => Added);
                this.RaisePropertyChanged(() => Deleted);
                this.RaisePropertyChanged(() => Normal);
            }
        }

        public string Upc
        {
            get
            {
                return assetTag.Upc;
            }

            set
            {
                // Writes into the shared tag and also notifies UpcFormated, whose text embeds this
                // value.
                assetTag.Upc = value;
                this.RaisePropertyChanged(() => Upc);
                this.RaisePropertyChanged(() => UpcFormated);
            }
        }

        public string UpcFormated
        {
            get
            {
                return String.Format("{0}: {1}", Asset.UpcTitle(), assetTag.Upc);
            }
        }

        public string Epc
        {
            get
            {
                return assetTag.Epc;
            }

            set
            {
                assetTag.Epc = value;
                this.RaisePropertyChanged(() => Epc);
                this.RaisePropertyChanged(() => EpcFormated);
            }
        }

        public string EpcFormated
        {
            get
            {
                // When RFID is not supported, the formatted EPC is empty even if the tag has an
                // EPC.
                if (!rfidSupport)
                    return string.Empty;

                return string.Format("Epc: {0}", assetTag.Epc);
            }
        }

        public string BeaconID
        {
            get
            {
                return assetTag.BeaconID;
            }

            set
            {
                assetTag.BeaconID = value;
                this.RaisePropertyChanged(() => BeaconID);
                this.RaisePropertyChanged(() => BeaconIDFormated);
            }
        }

        public string BeaconIDFormated
        {
            get
            {
                if (!bleSupport)
                    return string.Empty;
                return string.Format("Beacon ID: {0}", assetTag.BeaconID);
            }
        }

        public string DynamicRowLine1
        {
            get
            {
                // Row layout: RFID only gives EPC, then the beacon text, which is empty because
                // beacons are off; beacons only gives the beacon text, then empty; both gives EPC,
                // then beacon; neither gives two empty lines because both formatted texts are
                // empty.
                if (rfidSupport && !bleSupport)
                    return EpcFormated;
                else
                {
                    if (!rfidSupport && bleSupport)
                        return BeaconIDFormated;
                    else
                        return EpcFormated;
                }
            }
        }

        public string DynamicRowLine2
        {
            get
            {
                // Mirrors DynamicRowLine1, so the two rows never show the same value unless both
                // are empty.
                if (rfidSupport && !bleSupport)
                    return BeaconIDFormated;
                else
                {
                    if (!rfidSupport && bleSupport)
                        return string.Empty;
                    else
                        return BeaconIDFormated;
                }
            }
        }

        public bool EpcEnabled
        {
            get
            {
                return rfidSupport;
            }
        }

        public bool BeaconIDEnabled
        {
            get
            {
                return bleSupport;
            }
        }

        public string DisplayText
        {
            get
            {
                // Joins the raw values with colons. For example, Upc 123, Epc E1 and beacon B7
                // give 123:E1:B7 with both supports, 123:B7 with beacons only, and 123:E1
                // otherwise, including when neither is supported.
                if (rfidSupport && bleSupport)
                    return String.Format("{0}:{1}:{2}", assetTag.Upc, assetTag.Epc, assetTag.BeaconID);
                if (bleSupport)
                    return String.Format("{0}:{1}", assetTag.Upc, assetTag.BeaconID);
                return String.Format("{0}:{1}", assetTag.Upc, assetTag.Epc);
            }
        }

        public AssetTag GetAssetTag()
        {
            return assetTag;
        }

        #endregion

        #region Private functionality

        private void DoSelectItemCommand()
        {
            // The parent may be null, in which case selecting does nothing.
            viewModel?.DoSelectItemCommand(this);
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Stored as a byte; None is the state every wrapper starts in.
        /// </summary>
        public enum AssetTagModificationType : byte { None = 0, Added = 1, Deleted = 2 };

        #endregion
    }
}
