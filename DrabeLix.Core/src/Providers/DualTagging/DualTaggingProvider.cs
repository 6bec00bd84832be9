/*
 * Keeps an asset's secondary UPC, EPC and BeaconID apart from its primary values while the asset
 * is edited. The constructor reads once whether dual tagging is on, and almost every method does
 * nothing when it is off. AddTaggingFields or RefreshTag loads the first stored AssetTag, sets the
 * current and original values, and AddTaggingFields also builds the secondary field configurations
 * and adds their titles to the edit provider. Later calls edit the current values
 * (TryToAssociateDualTag, CleanSecondaryTags), compare them with the originals
 * (AssetIsNotChanged), check them (ValidateAssociation) and write them back as delete and add
 * changes (TryToAssignSeccondaryAssociation).
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DrabeLix.Core.Model.AssetEdit;
using DrabeLix.Core.ViewModels;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.CustomEntities.Asset;

namespace DrabeLix.Core.Providers.DualTagging
{
    public class DualTaggingProvider : IDisposable
    {
        #region Variables

        /// <summary>
        /// Column names given to the cloned secondary field configurations, so they differ from the
        /// primary fields they copy.
        /// </summary>
        public static readonly string UpcColumnName = "Upc_seccondary";
        public static readonly string EpcColumnName = "Epc_seccondary";
        public static readonly string BeaconIDColumnName = "BeaconID_seccondary";

        /// <summary>
        /// First stored tag record for the asset, or null for an unsaved asset or when none exists;
        /// it is the baseline TryToAssignSeccondaryAssociation deletes or keeps.
        /// </summary>
        private AssetTag assetTag;
        #endregion

        #region Constructors

        public DualTaggingProvider(AssetEditProvider provider)
        {
            Provider = provider;

            // Read once here, so a configuration change after construction does not switch dual
            // tagging on or off for this instance.
            DualTaggingSupport = provider.GetAssetConfiguration()?.DualTaggingSupport ?? false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stays null until AddTaggingFields builds the UPC clone;
        /// UpdateUpcEpcBeaconIdInAssetProperties matches property titles against it.
        /// </summary>
        public StringFieldConfiguration UpcFieldConfiguration { get; private set; }

        public StringFieldConfiguration EpcFieldConfiguration { get; private set; }

        public StringFieldConfiguration BeaconIDFieldConfiguration { get; private set; }

        /// <summary>
        /// Current secondary values as edited; the Original* properties below keep the loaded
        /// values for change detection.
        /// </summary>
        public string Upc { get; set; }

        public string Epc { get; set; }

        public string BeaconID { get; set; }

        public string OriginalUpc { get; set; }

        public string OriginalEpc { get; set; }

        public string OriginalBeaconID { get; set; }

        /// <summary>
        /// Formatted beacon text used for the BeaconID title and property value, while UPC and EPC
        /// are shown as stored.
        /// </summary>
        public string BeaconIDFormated { get { return Common.Entities.DisplayTextProvider.GetBeaconIDDisplayText(BeaconID); } }

        public bool DualTaggingSupport { get; }

        private AssetEditProvider Provider { get; }
        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Drops the loaded tag, field configurations and tag values; the edit provider reference
        /// is kept.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.assetTag = null;
                this.UpcFieldConfiguration = null;
                this.EpcFieldConfiguration = null;
                this.BeaconIDFieldConfiguration = null;
                this.Upc = null;
                this.Epc = null;
                this.BeaconID = null;
                this.OriginalUpc = null;
                this.OriginalEpc = null;
                this.OriginalBeaconID = null;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Reloads the stored secondary tags without rebuilding field configurations or titles,
        /// returning true only when dual tagging is on, the asset has a positive ID and a
        /// configuration exists.
        /// </summary>
        public bool RefreshTag(IAssetTagsProvider assetTagsProvider)
        {
            if (this.DualTaggingSupport)
            {
                DynamicAssetConfiguration dynamicAssetConfiguration = Provider.GetAssetConfiguration();
                Asset asset = Provider.Asset;
                if (asset?.ID > 0 && dynamicAssetConfiguration != null)
                {
                    // Only the first returned tag record is used; a null or empty list leaves
                    // assetTag null and every shown value becomes an empty string.
                    List<AssetTag> assetTags = assetTagsProvider.GetAssetTags(asset.GuidID, asset.ID);
                    this.assetTag = assetTags?.FirstOrDefault();
                    string tag;
                    // Each value is reset only when its field is visible on the device, and EPC
                    // and BeaconID also need RFID or beacon support; hidden fields keep their
                    // previous values.
                    if (dynamicAssetConfiguration.Upc != null && dynamicAssetConfiguration.Upc.VisibleOnMobileDevice)
                    {
                        tag = this.assetTag?.Upc ?? string.Empty;
                        this.OriginalUpc = this.Upc = tag;
                    }
                    if (dynamicAssetConfiguration.RfidSupport && dynamicAssetConfiguration.Epc != null && dynamicAssetConfiguration.Epc.VisibleOnMobileDevice)
                    {
                        tag = this.assetTag?.Epc ?? string.Empty;
                        this.OriginalEpc = this.Epc = tag;
                    }
                    if (dynamicAssetConfiguration.BeaconDevicesSupport && dynamicAssetConfiguration.BeaconID != null && dynamicAssetConfiguration.BeaconID.VisibleOnMobileDevice)
                    {
                        tag = this.assetTag?.BeaconID ?? string.Empty;
                        this.OriginalBeaconID = this.BeaconID = tag;
                    }

                    return true;
                }                
            }

            return false; 
        }

        /// <summary>
        /// Loads the secondary tags and adds one secondary title per visible tag field to the edit
        /// provider, so it must run before UpdateUpcEpcBeaconIdInAssetProperties can match any
        /// field.
        /// </summary>
        public void AddTaggingFields(IAssetTagsProvider assetTagsProvider)
        {
            if (this.DualTaggingSupport)
            {
                Asset asset = Provider.Asset;
                if (asset != null)
                {
                    List<AssetTag> assetTags = null;
                    // An asset with no positive ID is taken as unsaved, so no stored tags are
                    // fetched and all secondary values start empty.
                    if (asset.ID > 0)
                    {
                        assetTags = assetTagsProvider.GetAssetTags(asset.GuidID, asset.ID);
                    }

                    this.assetTag = assetTags?.FirstOrDefault();

                    var dynamicAssetConfiguration = Provider.GetAssetConfiguration();
                    DynamicFieldConfiguration titleConfiguration;
                    if (dynamicAssetConfiguration.Upc != null && dynamicAssetConfiguration.Upc.VisibleOnMobileDevice)
                    {
                        // The same visibility and support rules as RefreshTag decide which
                        // secondary fields appear.
                        titleConfiguration = GetSeccondaryUpcConfiguration(dynamicAssetConfiguration.Upc as StringFieldConfiguration);
                        this.OriginalUpc = Upc = assetTag?.Upc ?? string.Empty;
                        Provider.AddAssetTitle(titleConfiguration, titleConfiguration.Title, this.Upc, true);
                    }

                    if (dynamicAssetConfiguration.RfidSupport && dynamicAssetConfiguration.Epc != null && dynamicAssetConfiguration.Epc.VisibleOnMobileDevice)
                    {
                        this.OriginalEpc = Epc = assetTag?.Epc ?? string.Empty;
                        titleConfiguration = GetSeccondaryEpcConfiguration(dynamicAssetConfiguration.Epc as StringFieldConfiguration);
                        Provider.AddAssetTitle(titleConfiguration, titleConfiguration.Title, this.Epc, true);
                    }

                    if (dynamicAssetConfiguration.BeaconDevicesSupport && dynamicAssetConfiguration.BeaconID != null && dynamicAssetConfiguration.BeaconID.VisibleOnMobileDevice)
                    {
                        this.OriginalBeaconID = BeaconID = assetTag?.BeaconID ?? string.Empty;
                        titleConfiguration = GetSeccondaryBeaconIDConfiguration(dynamicAssetConfiguration.BeaconID as StringFieldConfiguration);
                        // The beacon title gets the formatted text, not the raw BeaconID.
                        Provider.AddAssetTitle(titleConfiguration, titleConfiguration.Title, this.BeaconIDFormated, true);
                    }
                }
            }
        }

        /// <summary>
        /// Copies a current secondary value into the property whose title matches a secondary field
        /// title, such as "UPC (Secondary)"; the assetId argument is not read.
        /// </summary>
        public void UpdateUpcEpcBeaconIdInAssetProperties(IDynamicPropertyEditor property, int assetId)
        {
            if (this.DualTaggingSupport)
            {
                if (property.Title == this.UpcFieldConfiguration?.Title)
                {
                    string tag = this.Upc ?? string.Empty;
                    property.Value = tag;
                }
                else if (property.Title == this.EpcFieldConfiguration?.Title)
                {
                    string tag = this.Epc ?? string.Empty;
                    property.Value = tag;
                }
                else if (property.Title == this.BeaconIDFieldConfiguration?.Title)
                {
                    string tag = this.BeaconIDFormated ?? string.Empty;
                    property.Value = tag;
                }
            }
        }

        /// <summary>
        /// Decides whether a scanned association becomes the secondary tag set, returning true only
        /// when the current values were replaced. When forceSeccondaryTag has a value it decides
        /// directly; when null, a ladder of checks runs in order and the first match wins, so
        /// reordering changes results.
        /// </summary>
        public bool TryToAssociateDualTag(UpcEpcAssociation association, bool? forceSeccondaryTag, TagType tagType, string tag)
        {
            if (this.DualTaggingSupport)
            {
                // With no association, only a forced non-empty UPC scan is accepted, and it clears
                // the secondary EPC and BeaconID.
                if (association == null && forceSeccondaryTag == true)
                {
                    if (!string.IsNullOrEmpty(tag) && tagType == TagType.Upc)
                    {
                        this.Upc = tag;
                        this.Epc = string.Empty;
                        this.BeaconID = string.Empty;
                        return true;
                    }
                }
                else if (association != null)
                {
                    Asset asset = Provider.Asset;
                    if (asset != null)
                    {
                        
                        if (forceSeccondaryTag == true)
                        {
                            this.Upc = association.Upc;
                            this.Epc = association.Epc;
                            this.BeaconID = association.BeaconID;
                            return true;
                        }
                        else if (forceSeccondaryTag == false)
                        {
                            return false;
                        }

                        // Any non-blank association value equal to the asset's primary value,
                        // ignoring case, marks it as the primary tag, so it is refused.
                        if (!string.IsNullOrWhiteSpace(association.Upc) && string.Equals(asset.Upc, association.Upc, StringComparison.OrdinalIgnoreCase) ||
                            !string.IsNullOrWhiteSpace(association.Epc) && string.Equals(asset.Epc, association.Epc, StringComparison.OrdinalIgnoreCase) ||
                            !string.IsNullOrWhiteSpace(association.BeaconID) && string.Equals(asset.BeaconID, association.BeaconID, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                        else if (!string.IsNullOrWhiteSpace(association.Upc) && string.Equals(Upc, association.Upc, StringComparison.OrdinalIgnoreCase) ||
                            !string.IsNullOrWhiteSpace(association.Epc) && string.Equals(Epc, association.Epc, StringComparison.OrdinalIgnoreCase) ||
                            !string.IsNullOrWhiteSpace(association.BeaconID) && string.Equals(BeaconID, association.BeaconID, StringComparison.OrdinalIgnoreCase))
                        {
                            this.Upc = association.Upc;
                            this.Epc = association.Epc;
                            this.BeaconID = association.BeaconID;
                            return true;
                        }
                        else if (string.IsNullOrEmpty(asset.Upc) && string.IsNullOrEmpty(asset.Epc) && string.IsNullOrEmpty(asset.BeaconID))
                        {
                            return false;
                        }
                        else if (string.IsNullOrEmpty(Upc) && string.IsNullOrEmpty(Epc) && string.IsNullOrEmpty(BeaconID))
                        {
                            this.Upc = association.Upc;
                            this.Epc = association.Epc;
                            this.BeaconID = association.BeaconID;
                            return true;
                        }
                        else if ((string.IsNullOrEmpty(asset.Upc) && string.IsNullOrEmpty(asset.Epc)) ||
                            (string.IsNullOrEmpty(asset.Upc) && string.IsNullOrEmpty(asset.BeaconID)) ||
                            (string.IsNullOrEmpty(asset.Epc) && string.IsNullOrEmpty(asset.BeaconID)))
                        {
                            return false;
                        }
                        else if ((string.IsNullOrEmpty(Upc) && string.IsNullOrEmpty(Epc)) ||
                            (string.IsNullOrEmpty(Upc) && string.IsNullOrEmpty(BeaconID)) ||
                            (string.IsNullOrEmpty(Epc) && string.IsNullOrEmpty(BeaconID)))
                        {
                            this.Upc = association.Upc;
                            this.Epc = association.Epc;
                            this.BeaconID = association.BeaconID;
                            return true;
                        }
                        else if (!string.IsNullOrEmpty(association.Upc) && string.IsNullOrEmpty(association.Epc) && !string.IsNullOrEmpty(association.BeaconID))
                        {
                            return false;
                        }
                        else if (!string.IsNullOrEmpty(association.Upc) && !string.IsNullOrEmpty(association.Epc) && string.IsNullOrEmpty(association.BeaconID))
                        {
                            this.Upc = association.Upc;
                            this.Epc = association.Epc;
                            this.BeaconID = association.BeaconID;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reports true when dual tagging is off or all three values equal their originals,
        /// ignoring case; null and empty string count as different here.
        /// </summary>
        public bool AssetIsNotChanged()
        {
            if (!this.DualTaggingSupport)
            {
                return true;
            } 

            return string.Equals(OriginalUpc, Upc, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(OriginalEpc, Epc, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(OriginalBeaconID, BeaconID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Refuses a secondary value equal to the asset's primary value, naming the field in the
        /// message, then passes all three values to the asset provider's own check. This equality
        /// test is case-sensitive, unlike the ones in TryToAssociateDualTag.
        /// </summary>
        public bool ValidateAssociation(IAssetProvider assetProvider, int id, out string message)
        {
            message = null;
            if (this.DualTaggingSupport)
            {
                var asset = Provider.Asset;
                if (asset != null)
                {
                    var dynamicAssetConfiguration = Provider.GetAssetConfiguration();
                    if (!string.IsNullOrEmpty(this.Upc) && !string.IsNullOrEmpty(asset.Upc) && this.Upc == asset.Upc)
                    {
                        message = string.Format(Resources.PrimaryAndSecondaryCannotBeEquals, dynamicAssetConfiguration.Upc.Title);
                        return false;
                    }
                    else if (!string.IsNullOrEmpty(this.Epc) && !string.IsNullOrEmpty(asset.Epc) && this.Epc == asset.Epc)
                    {
                        message = string.Format(Resources.PrimaryAndSecondaryCannotBeEquals, dynamicAssetConfiguration.Epc.Title);
                        return false;
                    }
                    else if (!string.IsNullOrEmpty(this.BeaconID) && !string.IsNullOrEmpty(asset.BeaconID) && this.BeaconID == asset.BeaconID)
                    {
                        message = string.Format(Resources.PrimaryAndSecondaryCannotBeEquals, dynamicAssetConfiguration.BeaconID.Title);
                        return false;
                    }
                }

                // Also reached when the edit provider has no asset, skipping the primary
                // comparison.
                return assetProvider.ValidateAssociation(Upc, Epc, BeaconID, id, out message);
            }

            return true;
        }

        /// <summary>
        /// Clears all three secondary values when any removed tag shares a non-empty UPC, EPC or
        /// BeaconID with the current value of the same kind, and stops at the first match. Example:
        /// current UPC "X" and a removed tag with UPC "X" empty UPC, EPC and BeaconID. Dual tagging
        /// support is not checked here.
        /// </summary>
        public void CleanSecondaryTags(IEnumerable<AssetTag> removedTags)
        {
            if (removedTags != null)
            {
                foreach (var item in removedTags)
                {
                    if (item != null &&
                        (!string.IsNullOrEmpty(item.Upc) && item.Upc == this.Upc ||
                        !string.IsNullOrEmpty(item.Epc) && item.Epc == this.Epc ||
                        !string.IsNullOrEmpty(item.BeaconID) && item.BeaconID == this.BeaconID))
                    {
                        this.Upc = string.Empty;
                        this.Epc = string.Empty;
                        this.BeaconID = string.Empty;
                        break;
                    }
                }
            }
        }

        public bool TryToAssignSeccondaryAssociation(IAssetTagsProvider assetTagsProvider, Asset assetLocal, out string message)
        {
            message = null;
            // Returns true without saving when dual tagging is off, assetLocal is null, or there
            // is nothing to save or delete.
            if (this.DualTaggingSupport && assetLocal != null)
            {
                var assetTags = new List<AssetTagViewModel>();

                // The final UPC test includes every case with a UPC, so this saves when a UPC is
                // present or at least two tags are. An EPC or BeaconID on its own, or no tag,
                // adds nothing, and a stored record is then deleted.
                if (!string.IsNullOrEmpty(this.Upc) && !string.IsNullOrEmpty(this.Epc) ||
                    !string.IsNullOrEmpty(this.Upc) && !string.IsNullOrEmpty(this.BeaconID) ||
                    !string.IsNullOrEmpty(this.Epc) && !string.IsNullOrEmpty(this.BeaconID) ||
                    !string.IsNullOrEmpty(this.Upc))
                {
                    // Built from the current values; compared with the loaded assetTag to decide
                    // whether the stored record changes.
                    var newAssetTag = new AssetTag
                    {
                        AssetID = assetLocal.ID,
                        AssetGuid = assetLocal.GuidID.ToString(),
                        Upc = this.Upc,
                        Epc = this.Epc,
                        BeaconID = this.BeaconID
                    };

                    var hasChanges = false;
                    if (assetTag != null)
                    {
                        // A differing record is saved as a delete of the old tag followed by an
                        // add of the new one.
                        if (!this.assetTag.Equals(newAssetTag))
                        {
                            assetTags.Add(new AssetTagViewModel(null, this.assetTag) { ModificationType = AssetTagViewModel.AssetTagModificationType.Deleted });
                            hasChanges = true;
                        }
                    }
                    else
                    {
                        hasChanges = true;
                    }

                    // When the new record equals the loaded one the list stays empty, yet the save
                    // call below still runs with it.
                    if (hasChanges)
                    {
                        assetTags.Add(new AssetTagViewModel(null, newAssetTag) { ModificationType = AssetTagViewModel.AssetTagModificationType.Added });
                    }

                    return assetTagsProvider.TryToSaveAssetTags(assetTags, out message);
                }
                else if (this.assetTag != null)
                {
                    assetTags.Add(new AssetTagViewModel(null, this.assetTag) { ModificationType = AssetTagViewModel.AssetTagModificationType.Deleted });
                    return assetTagsProvider.TryToSaveAssetTags(assetTags, out message);
                }
            }

            return true;
        }

        /// <summary>
        /// Clones the primary UPC configuration on first call and reuses it afterwards, always
        /// resetting its column and deriving the title from the primary one, so "UPC" becomes "UPC
        /// (Secondary)" without adding the suffix twice.
        /// </summary>
        private DynamicFieldConfiguration GetSeccondaryUpcConfiguration(StringFieldConfiguration upc)
        {
            DynamicFieldConfiguration titleConfiguration = this.UpcFieldConfiguration
                ?? (this.UpcFieldConfiguration = CloneField(upc));
            titleConfiguration.Column = UpcColumnName;
            titleConfiguration.Title = upc.Title + " (Secondary)";
            return titleConfiguration;
        }

        /// <summary>
        /// Same lazy clone and rename as the UPC version, for EPC.
        /// </summary>
        private DynamicFieldConfiguration GetSeccondaryEpcConfiguration(StringFieldConfiguration epc)
        {
            DynamicFieldConfiguration titleConfiguration = this.EpcFieldConfiguration
                ?? (this.EpcFieldConfiguration = CloneField(epc));
            titleConfiguration.Column = EpcColumnName;
            titleConfiguration.Title = epc.Title + " (Secondary)";
            return titleConfiguration;
        }

        /// <summary>
        /// Same lazy clone and rename as the UPC version, for BeaconID.
        /// </summary>
        private DynamicFieldConfiguration GetSeccondaryBeaconIDConfiguration(StringFieldConfiguration beaconId)
        {
            DynamicFieldConfiguration titleConfiguration = this.BeaconIDFieldConfiguration
                ?? (this.BeaconIDFieldConfiguration = CloneField(beaconId));
            titleConfiguration.Column = BeaconIDColumnName;
            titleConfiguration.Title = beaconId.Title + " (Secondary)";
            return titleConfiguration;
        }

        /// <summary>
        /// Copies the listed settings into a new object, so renaming the secondary field leaves the
        /// primary configuration unchanged.
        /// </summary>
        private StringFieldConfiguration CloneField(StringFieldConfiguration field) => new StringFieldConfiguration(field.Length)
        {
            Column = field.Column,
            Title = field.Title,
            Type = field.Type,
            IsReadOnly = field.IsReadOnly,
            Required = field.Required,
            ValidationErrorText = field.ValidationErrorText,
            UsedForSearch = field.UsedForSearch,
            Position = field.Position,
            DefaultAttribute = field.DefaultAttribute,
            VisibleOnMobileDevice = field.VisibleOnMobileDevice,
            DefaultValue = field.DefaultValue,
            RequireUniqueness = field.RequireUniqueness
        };

        #endregion
    }
}
