/*
 * Builds and keeps the editor boxes shown when an asset is created or edited, and writes their
 * values back into an asset. The constructor clones the original asset, or creates a new one from
 * the asset configuration, and registers one editor factory per field type. Initialize then fills
 * two shared lists from the configuration: read-only system title boxes and non-Boolean fields go
 * into AssetProperties, and Boolean fields go into AssetReadonlyProperties. AssignValuesToAsset,
 * Validate and AssetIsNotChanged read those boxes back, so Initialize must run first. Barcode,
 * RFID and beacon reads change Upc, Epc and BeaconID on the working Asset through association
 * lookups, unless DualTaggingProvider takes the tag, and UpdateUpcEpcBeaconIdInAssetProperties
 * then refreshes the matching boxes. The static Locker guards the editor lists across threads,
 * because SelectBeaconTag does its work on the thread pool.
 */
namespace DrabeLix.Core.Providers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using CytaNo.Components.TagReader;

    using DrabeLix.Client;
    using DrabeLix.Common;
    using DrabeLix.Common.Configuration;
    using DrabeLix.Common.Configuration.DataAccess;
    using DrabeLix.Common.CustomEntities;
    using DrabeLix.Common.CustomEntities.Asset;
    using DrabeLix.Common.Entities;
    using DrabeLix.Common.Entities.Assets;
    using DrabeLix.Common.Entities.Enums;
    using DrabeLix.Common.Entities.Locations;
    using DrabeLix.Common.Log;
    using DrabeLix.Common.Managers;
    using DrabeLix.Common.Providers;
    using DrabeLix.Core.Devices;
    using DrabeLix.Core.Model.AssetEdit;
    using DrabeLix.Core.Providers.DualTagging;
    using DrabeLix.Core.Utils;
    using DrabeLix.Core.ViewModels;

    using BeaconTag = DrabeLix.Core.Devices.BeaconReaderFactory.BeaconTag;
    using ConfigurationManager = DrabeLix.Common.Configuration.ConfigurationManager;

    public class AssetEditProvider : IDisposable
    {
        /// <summary>
        /// Static, so one lock is shared by every instance of this provider, not just this one. It
        /// guards additions to and enumerations of both editor lists, and the thread-safe getters
        /// copy the lists while holding it.
        /// </summary>
        public static readonly object Locker = new object();

        /// <summary>
        /// Its ReadOnlyAssetFields and NotAllowedAssetFields lists take precedence over the asset's
        /// own lists in ReadOnlyField.
        /// </summary>
        private readonly Location location;

        private readonly IAssetTagsProvider assetTagsProvider;

        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetEditProvider));

        /// <summary>
        /// Set by Initialize from the asset's asset-class field. It stays null when that field is
        /// not configured, and AttributeIsNotFromCurrentAssetClass then hides every field that
        /// belongs to any class.
        /// </summary>
        private AssetClass assetClass;

        /// <summary>
        /// Attributes of the current asset class only. A field named here stays visible.
        /// </summary>
        private IEnumerable<AssetClassAttributes> assetClassAttributes;

        /// <summary>
        /// Attributes of every asset class. UpdateAssetClassAttributes filters it by class ID when
        /// the class changes. While it is null, no field is hidden by class.
        /// </summary>
        private IEnumerable<AssetClassAttributes> allAssetClassAttributeses;

        /// <summary>
        /// Holds the system title boxes added by AddAssetTitle and the dual-tagging fields as well
        /// as the editable non-Boolean field editors.
        /// </summary>
        private List<IDynamicPropertyEditor> assetProperties;

        /// <summary>
        /// Holds only the Boolean field editors that ForEachReadonlyField adds.
        /// </summary>
        private List<IDynamicPropertyEditor> assetReadonlyProperties;

        #region Fields

        /// <summary>
        /// Supplies the items for list editors, either the full list for a column or the child
        /// items filtered by a parent item ID.
        /// </summary>
        private readonly AssetListFieldsManager manager = new AssetListFieldsManager();

        /// <summary>
        /// Null until TagReadStarted runs. While it is null, OnTagsRead collects no beacon tags and
        /// does not suppress repeat beeps.
        /// </summary>
        private List<BeaconTag> beaconTags;
        
        /// <summary>
        /// Maps a field type to the factory that creates its editor. Types with no entry fall back
        /// to the string editor in GetFactoryMethod.
        /// </summary>
        private readonly Dictionary<CompactPropertyType, EditBoxFactoryMethod> editBoxes = new Dictionary<CompactPropertyType, EditBoxFactoryMethod>();

        /// <summary>
        /// Names from the location's or the asset's read-only and not-allowed lists, filled once on
        /// the first ReadOnlyField call. If both lists are empty it stays null, so the lists are
        /// parsed again on each later call.
        /// </summary>
        private string[] readonlySplitedFields;

        /// <summary>
        /// Read once from the current user here. With no user it is false, and OnTagsRead then
        /// neither associates UPC or EPC values nor collects beacon tags.
        /// </summary>
        private readonly bool canAssociate;

        #endregion

        #region Constructors and Destructors

        public AssetEditProvider(Asset originalAsset, Location location, BaseViewModel viewModel, IAssetTagsProvider assetTagsProvider)
        {
            this.location = location;
            this.assetTagsProvider = assetTagsProvider;
            canAssociate = AppServiceInfo.Instance.User?.CanAssociate ?? false;

            // Created before Asset is set. The dual-tagging provider receives this instance and
            // must not expect Asset to be ready during its own construction.
            DualTaggingProvider = new DualTaggingProvider(this);
            OriginalAsset = originalAsset;
            this.ViewModel = viewModel;

            // Without an original the working asset comes from configuration defaults. With one,
            // edits go to a clone, so OriginalAsset keeps the baseline values that
            // AssetIsNotChanged compares against.
            if (originalAsset == null)
            {
                Asset = this.GetAssetConfiguration().CreateNewAsset();
            }
            else
            {
                Asset = (Asset)originalAsset.Clone();
            }

            // Date, DateTime and Time all use the same editor class. The field type decides only
            // how AssignValuesToAsset converts the value back.
            editBoxes.Add(CompactPropertyType.Integer, this.IntegerBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.DateTime, this.DateTimeBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.Date, this.DateBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.Time, this.TimeBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.Decimal, this.DecimalBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.String, this.StringBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.List, this.ListBoxFactoryMethod);
            editBoxes.Add(CompactPropertyType.Boolean, BooleanBoxFactoryMethod);
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Callback for one configured field. fieldIndex is the field's position in the
        /// configuration's Fields list, and that same position indexes the asset's Fields array.
        /// </summary>
        private delegate void DynamicFieldActivity(DynamicFieldConfiguration fieldConfiguration, int fieldIndex);

        /// <summary>
        /// Factory signature for an editor. Only ListBoxFactoryMethod uses the asset argument, and
        /// the value is assigned by AddEditBox or AddReadonlyBox after creation.
        /// </summary>
        private delegate IDynamicPropertyEditor EditBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset);

        #endregion

        #region Properties

        public DualTaggingProvider DualTaggingProvider { get; }

        public Asset OriginalAsset { get; set; }

        public Asset Asset { get; private set; }

        public BaseViewModel ViewModel { get; private set; }
        
        /// <summary>
        /// Invoked on the main thread at the end of UpdateUpcEpcBeaconIdInAssetProperties, even
        /// when that method runs on a pool thread.
        /// </summary>
        public Action UpcEpcModifiedHandler { get; set; }

        private List<IDynamicPropertyEditor> AssetProperties
        {
            get
            {
                return assetProperties;
            }

            set
            {
                assetProperties = value;
            }
        }

        private List<IDynamicPropertyEditor> AssetReadonlyProperties
        {
            get
            {
                return assetReadonlyProperties;
            }

            set
            {
                assetReadonlyProperties = value;
            }
        }

        /// <summary>
        /// Returns a copy made under the lock, so a caller can enumerate it while another thread
        /// adds boxes. Before Initialize the list is null and ToList throws.
        /// </summary>
        public List<IDynamicPropertyEditor> AssetPropertiesThreadSafe
        {
            get
            {
                lock (Locker)
                {
                    return AssetProperties.ToList();
                }
            }
        }

        public List<IDynamicPropertyEditor> AssetReadonlyPropertiesThreadSafe
        {
            get
            {
                lock (Locker)
                {
                    return AssetReadonlyProperties.ToList();
                }
            }
        }

        /// <summary>
        /// True only when the server's capability list contains this exact version string. Validate
        /// then checks a required Assignee field against asset.AssigneeID instead of the box text.
        /// </summary>
        public bool IsUpdatedAssigningSupported
        {
            get
            {
                var supportedModes = AppServiceInfo.Instance.AssetCenterClient.Capabilities;
                return supportedModes != null && supportedModes.Contains("DrabeLix.UpdatedAssetAssigning.v1.0");
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Rebuilds both editor lists from scratch, so calling it again discards earlier boxes.
        /// Boxes are added in display order: UPC, EPC, beacon ID, dual-tagging fields, parent
        /// asset, then the editable fields, and finally the Boolean fields in the second list.
        /// </summary>
        public void Initialize(Asset item)
        {
            this.AssetProperties = new List<IDynamicPropertyEditor>();
            this.AssetReadonlyProperties = new List<IDynamicPropertyEditor>();
            this.assetClass = null;
            this.assetClassAttributes = null;
            this.allAssetClassAttributeses = null;
            var assetsClassManager = new AssetsClassManager();
            var assetConfiguration = this.GetAssetConfiguration();

            var attributeManager = new AssetsAttributeManager();
            this.allAssetClassAttributeses = attributeManager.GetAllItems();
            int assetClassIDPosition;
            // The returned position indexes item.Fields. Convert.ToInt32 turns a null value into
            // 0, so an empty asset-class field is looked up as class ID 0.
            var assetClassFieldConfiguration = assetConfiguration.FindField("assetclassid", out assetClassIDPosition);
            if (assetClassFieldConfiguration != null)
            {
                var assetClassID = Convert.ToInt32(item.Fields[assetClassIDPosition]);
                this.assetClass = assetsClassManager.Get(assetClassID);
                this.assetClassAttributes = attributeManager.GetItemsByAssetClassId(assetClassID);
            }

            if (assetConfiguration.Upc != null && assetConfiguration.Upc.VisibleOnMobileDevice)
            {
                this.AddAssetTitle(assetConfiguration.Upc, assetConfiguration.Upc.Title, item.Upc, true);
            }

            // The EPC box appears only when RFID support is on, and the beacon box below only when
            // beacon support is on, in addition to the field being visible on mobile.
            if (assetConfiguration.RfidSupport && assetConfiguration.Epc != null
                && assetConfiguration.Epc.VisibleOnMobileDevice)
            {
                this.AddAssetTitle(assetConfiguration.Epc, assetConfiguration.Epc.Title, item.Epc, true);
            }

            if (assetConfiguration.BeaconDevicesSupport && assetConfiguration.BeaconID != null
                && assetConfiguration.BeaconID.VisibleOnMobileDevice)
            {
                this.AddAssetTitle(assetConfiguration.BeaconID, assetConfiguration.BeaconID.Title, item.BeaconIDFormated, true);
            }

            DualTaggingProvider?.AddTaggingFields(assetTagsProvider);

            if (assetConfiguration.ParentAssetGuidID != null && assetConfiguration.ParentAssetGuidID.VisibleOnMobileDevice)
            {
                this.AddAssetTitle(
                    assetConfiguration.ParentAssetGuidID,
                    assetConfiguration.ParentAssetGuidID.Title,
                    DynamicAssetHelper.GetAssetDisplayName(item.ParentAssetGuidID),
                    true);
            }

            // Adds the editor for one editable field and hides it when the field's attribute
            // belongs to another asset class.
            DynamicFieldActivity addReadWriteTitle = delegate(DynamicFieldConfiguration fieldConfiguration, int fieldIndex)
            {
                object value = item.Fields[fieldIndex];

                // DateTime and Time values are shown in local time. For example, a stored 14:30
                // UTC appears as 16:30 on a UTC+2 device, and AssignValuesToAsset converts it
                // back.
                if (fieldConfiguration.Type == CompactPropertyType.DateTime || fieldConfiguration.Type == CompactPropertyType.Time)
                {
                    value = item.Fields[fieldIndex] is DateTime ? ((DateTime)item.Fields[fieldIndex]).ToLocalTime() : item.Fields[fieldIndex];
                }
                else if (fieldConfiguration.Type == CompactPropertyType.Date && value is DateTime)
                {
                    // Date values only get their Kind marked as UTC, with no shift, so the
                    // calendar day shown does not move with the time zone.
                    value = DateTime.SpecifyKind((DateTime)value, DateTimeKind.Utc);
                }

                bool hidden = AttributeIsNotFromCurrentAssetClass(
                    fieldConfiguration,
                    this.assetClass,
                    this.assetClassAttributes,
                    this.allAssetClassAttributeses);
                AddEditBox(fieldConfiguration, value, item).Hidden = hidden;
            };

            // Boolean fields go through the same class-based hiding, but their editors land in
            // AssetReadonlyProperties.
            DynamicFieldActivity addReadonlyTitle = delegate(DynamicFieldConfiguration fieldConfiguration, int fieldIndex)
            {
                bool hidden = AttributeIsNotFromCurrentAssetClass(fieldConfiguration, this.assetClass, this.assetClassAttributes, allAssetClassAttributeses);
                AddReadonlyBox(fieldConfiguration, item.Fields[fieldIndex], item).Hidden = hidden;
            };

            // Runs the editable fields before the Boolean ones so that their boxes follow the
            // title boxes in AssetProperties.
            ForEachReadWriteField(addReadWriteTitle);
            ForEachReadonlyField(addReadonlyTitle);
        }

        /// <summary>
        /// Copies box values into item.Fields at each field's configuration index. Fields with no
        /// box, a read-only box or a hidden box keep whatever value item already has.
        /// </summary>
        public void AssignValuesToAsset(Asset item)
        {
            DynamicFieldActivity assignReadWriteValue = delegate(
                DynamicFieldConfiguration fieldConfiguration, int fieldIndex)
                {
                    var box = GetEditBox(fieldConfiguration.Column);

                    if (box != null && !box.IsReadOnly && !box.Hidden)
                    {
                        // A date/time editor holding null or a value earlier than
                        // Constants.DateTimeMinValue is written as null, which clears the field.
                        var val = box is DateTimePropertyEditorBase
                            ? (box.Value == null || (DateTime)box.Value < Constants.DateTimeMinValue
                                   ? null
                                   : box.Value)
                            : box.Value;

                        // Seconds and milliseconds are dropped. A Date becomes midnight with an
                        // unspecified Kind. A DateTime or Time is built unspecified and
                        // ToUniversalTime treats it as local, so 16:30:45 on a UTC+2 device is
                        // stored as 14:30:00 UTC.
                        if (val != null && box.Value is DateTime)
                        {
                            var temp = (DateTime)box.Value;

                            if (fieldConfiguration.Type == CompactPropertyType.Date)
                            {
                                val = new DateTime(temp.Year, temp.Month, temp.Day, 0, 0, 0, 0);
                            }
                            else if (fieldConfiguration.Type == CompactPropertyType.DateTime || fieldConfiguration.Type == CompactPropertyType.Time)
                            {
                                val = new DateTime(temp.Year, temp.Month, temp.Day, temp.Hour, temp.Minute, 0, 0).ToUniversalTime();
                            }
                        }
                        item.Fields[fieldIndex] = val;
                    }
                };

            // Boolean boxes are written back whenever they are visible. Unlike the editable fields
            // there is no IsReadOnly check.
            DynamicFieldActivity assignReadOnlyValue = delegate(
                DynamicFieldConfiguration fieldConfiguration, int fieldIndex)
                {
                    var box = GetReadonlyBox(fieldConfiguration.Column);

                    if (box != null && !box.Hidden)
                    {
                        item.Fields[fieldIndex] = box.Value;
                    }
                };

            ForEachReadWriteField(assignReadWriteValue);
            ForEachReadonlyField(assignReadOnlyValue);
        }

        /// <summary>
        /// Returns true when there is no original asset, so a new asset always counts as unchanged.
        /// </summary>
        public bool AssetIsNotChanged()
        {
            if (OriginalAsset == null)
            {
                return true;
            }

            // The clone takes Upc, Epc, BeaconID and AssigneeID from the working Asset, so a
            // change to those four values alone does not make Equals fail. Only the UPC box check
            // below and the dual-tagging check can report such changes.
            var temp = (Asset)OriginalAsset.Clone();
            if (Asset != null)
            {
                temp.Upc = Asset.Upc;
                temp.Epc = Asset.Epc;
                temp.BeaconID = Asset.BeaconID;
                temp.AssigneeID = Asset.AssigneeID;
            }

            AssignValuesToAsset(temp);

	        // Stays true unless a visible UPC box holds a non-null value whose text differs from
	        // the original UPC. True here means the UPC counts as unchanged.
	        var upcPropertyChanged = true;
	        var assetConfiguration = GetAssetConfiguration();
            if (assetConfiguration.Upc != null && assetConfiguration.Upc.VisibleOnMobileDevice)
            {
	            lock (Locker)
	            {
		            var upcProperty = this.AssetProperties.FirstOrDefault(p => p.FieldConfiguration == assetConfiguration.Upc);
					if (upcProperty != null
					    && upcProperty.Value != null
					    && upcProperty.Value.ToString() != OriginalAsset.Upc)
					{
						upcPropertyChanged = false;
					}
	            }
            }

            // A missing dual-tagging provider counts as unchanged, because null != false is true.
            return OriginalAsset.Equals(temp) && upcPropertyChanged && DualTaggingProvider?.AssetIsNotChanged() != false;
        }

        /// <summary>
        /// Reads the global application configuration on every call, with no caching, so
        /// configuration changes take effect immediately.
        /// </summary>
        public DynamicAssetConfiguration GetAssetConfiguration()
        {
            return ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration;
        }

        /// <summary>
        /// Returns false without reporting anything if Initialize has not run. Otherwise it reports
        /// at most one error to viewModel and stops at the first failure.
        /// </summary>
        public bool Validate(BaseViewModel viewModel, Asset asset)
        {
            bool res = true;
            if (this.assetProperties == null)
            {
                return false;
            }

            var assetConfiguration = GetAssetConfiguration();
            if (assetConfiguration.Upc != null && assetConfiguration.Upc.Required)
            {
                var upcProperty = assetProperties.FirstOrDefault(p => p.FieldConfiguration == assetConfiguration.Upc);
                if (upcProperty != null)
                {
                    if (upcProperty.Value == null || string.IsNullOrWhiteSpace(upcProperty.Value.ToString()))
                    {
                        viewModel.ReportError("Field: " + assetConfiguration.Upc.Title + " is required.");
                        return false;
                    }
                }
            }

            // Before the fields are validated, a typed UPC that differs from asset.Upc is sent
            // through AssignUpcToAsset as if it had been scanned. Validation can therefore change
            // the asset's tags.
            if (assetConfiguration.Upc != null)
            {
                var upcProperty = assetProperties.FirstOrDefault(p => p.FieldConfiguration == assetConfiguration.Upc);
                if (upcProperty != null && upcProperty.Value != null && upcProperty.Value.ToString() != asset.Upc)
                {
                    AssignUpcToAsset(upcProperty.Value.ToString());
                }
            }

            // Once res is false, later fields are skipped, so only the first failing field is
            // reported.
            DynamicFieldActivity validateValue = delegate(DynamicFieldConfiguration fieldConfiguration, int fieldIndex)
                {
                    if (res)
                    {
                        var box = GetEditBox(fieldConfiguration.Column);

                        if (box != null && !box.IsReadOnly && !box.Hidden)
                        {
                            bool requiredError;
                            ValidationResult vRes;

                            // With updated assigning supported, a required Assignee is satisfied
                            // by asset.AssigneeID having a value. The box's own text and Validate
                            // result are ignored.
                            if (fieldConfiguration.Column == "Assignee" && IsUpdatedAssigningSupported)
                            {
                                requiredError = box.IsRequired && !asset.AssigneeID.HasValue;
                                vRes = box.IsRequired
                                           ? new ValidationResult(asset.AssigneeID.HasValue)
                                           : new ValidationResult(true);
                            }
                            else
                            {
                                // A missing required value is reported with the required message
                                // rather than the validation template, even if box.Validate would
                                // also fail.
                                requiredError = box.IsRequired && string.IsNullOrWhiteSpace(box.Value?.ToString());
                                vRes = box.Validate();
                            }

                            if (requiredError)
                            {
                                viewModel.ReportError("Field: " + fieldConfiguration.Title + " is required.");
                                res = false;
                            }
                            else if (!vRes.IsValid)
                            {
                                viewModel.ReportError(
                                    string.Format(
                                        Resources.FieldValidationErrorTemplate,
                                        fieldConfiguration.Title,
                                        fieldConfiguration.ValidationErrorText));

                                res = false;
                            }
                        }
                    }
                };

            ForEachReadWriteField(validateValue);

            if (!res)
            {
                return res;
            }

            // Boolean fields are validated only after every editable field has passed.
            res = ValidateReadOnly(viewModel);
            return res;
        }
        
        /// <summary>
        /// Reloads every list editor whose LinkedList names fieldName, compared without regard to
        /// case. For example, fieldName "Region" with id 5 gives each child list
        /// manager.Get(column, 5), while an id of 0 or less gives an empty list.
        /// </summary>
        public void UpdateListFields(string fieldName, int id)
        {
            lock (Locker)
            {
                foreach (var editor in AssetProperties)
                {
                    var listBoxEditor = editor as ListBoxPropertyEditor;
                    var currentListFieldConfiguration = listBoxEditor?.FieldConfiguration as ListFieldConfiguration;
                    if (!string.IsNullOrEmpty(currentListFieldConfiguration?.LinkedList) && string.Equals(fieldName, currentListFieldConfiguration.LinkedList, StringComparison.CurrentCultureIgnoreCase))
                    {
                        listBoxEditor.DataSource = id > 0
                                                           ? manager.Get(listBoxEditor.FieldConfiguration.Column, (int?)id)
                                                           : new List<ListFieldItem>();
                        // The child selection is reset to null when required, so validation forces
                        // a new choice, and to -1 when optional.
                        listBoxEditor.Value = listBoxEditor.FieldConfiguration.Required ? null : (object)(-1);
                    }
                }
            }
        }

        /// <summary>
        /// Changes field visibility when the asset class changes. Attributes shared by both classes
        /// are left as they are. Nothing happens before Initialize has loaded the attribute list.
        /// </summary>
        public void UpdateAssetClassAttributes(int oldAssetClass, int newAssetClass)
        {
            if (oldAssetClass == newAssetClass)
            {
                return;
            }

            var assetConfiguration = GetAssetConfiguration();
            if (this.allAssetClassAttributeses != null)
            {
                var oldAttributes = this.allAssetClassAttributeses.Where(
                    attribute => attribute.AssetClassID == oldAssetClass).ToList();
                var newAttributes = this.allAssetClassAttributeses.Where(
                    attribute => attribute.AssetClassID == newAssetClass).ToList();


                foreach (var oldAttribute in oldAttributes)
                {
                    // Attribute names are compared trimmed and without regard to case, so only
                    // attributes the new class lacks are hidden and reset.
                    if (!newAttributes.Any(attribute => attribute.Attribute.Trim().ToLower() == oldAttribute.Attribute.Trim().ToLower()))
                    {
                        int position;
                        var oldFieldConfiguration = assetConfiguration.FindField(oldAttribute.Attribute.Trim(), out position);

                        if (oldFieldConfiguration != null)
                        {
                            var property = this.GetEditBox(oldFieldConfiguration.Column) ?? this.GetReadonlyBox(oldFieldConfiguration.Column);
                            if (property != null)
                            {
                                // The value comes from OriginalAsset by configuration position. A
                                // new asset has no original, so the value is cleared.
                                property.Value = this.OriginalAsset?.Fields[position];
                                property.Hidden = true;
                            }
                        }
                    }
                }

                foreach (var newAttribute in newAttributes)
                {
                    // Here the trimmed, lower-cased attribute name is compared with the
                    // lower-cased column name, and any matching box becomes visible again.
                    var fieldConfiguration =
                                assetConfiguration.Fields.FirstOrDefault(
                                    column => newAttribute.Attribute.Trim().ToLower() == column.Column.ToLower());

                    if (fieldConfiguration != null)
                    {
                        var property = this.GetEditBox(fieldConfiguration.Column) ?? this.GetReadonlyBox(fieldConfiguration.Column);
                        if (property != null)
                        {
                            property.Hidden = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the asset's cached data first so that Upc, Epc and BeaconIDFormated are read
        /// fresh. Boxes are matched by Title rather than by field configuration, and any box that
        /// matches none of the three titles is passed to the dual-tagging provider to update.
        /// </summary>
        public void UpdateUpcEpcBeaconIdInAssetProperties()
        {
            this.Asset?.ClearCachedData();
            var config = GetAssetConfiguration();

            lock (Locker)
            {
                if (config != null && this.Asset != null && this.AssetProperties != null)
                {
                    foreach (var property in this.AssetProperties)
                    {
                        if (property.Title == config.Upc?.Title)
                        {
                            property.Value = this.Asset.Upc;
                        }
                        else if (property.Title == config.Epc?.Title)
                        {
                            property.Value = this.Asset.Epc;
                        }
                        else if (config.BeaconID != null && property.Title == config.BeaconID?.Title)
                        {
                            property.Value = this.Asset.BeaconIDFormated;
                        }
                        else
                        {
                            DualTaggingProvider?.UpdateUpcEpcBeaconIdInAssetProperties(property, Asset.ID);
                        }
                    }
                }
            }

            // The handler is marshalled to the main thread, while OnViewModelChanged below runs on
            // the calling thread, which can be a pool thread when called from SelectBeaconTag.
            ViewModel?.InvokeOnMainThread(
                () =>
                    {
                        UpcEpcModifiedHandler?.Invoke();
                    });

            ViewModel?.OnViewModelChanged();
        }

        /// <summary>
        /// The boxes are refreshed only when the dual-tagging provider reports that its tag
        /// changed.
        /// </summary>
        public void RefreshData()
        {
            if (DualTaggingProvider?.RefreshTag(assetTagsProvider) == true)
            {
                this.UpdateUpcEpcBeaconIdInAssetProperties();
            }
        }

        /// <summary>
        /// Feeds the UPC into the view model's shared tag-read path as a single barcode tag and
        /// then signals that the read is complete.
        /// </summary>
        public void AssignUpcToAsset(string upc)
        {
            ViewModel.OnTagsReadShared(new List<ITag> { new BarcodeTag(upc) });
            ViewModel.OnTagsReadCompletedShared();
        }

        /// <summary>
        /// Queues the work on the thread pool and returns at once, so callers must not expect Asset
        /// to be updated on return. A null tag does nothing.
        /// </summary>
        public void SelectBeaconTag(RfidTag tag)
        {
            ThreadPool.QueueUserWorkItem(
                w =>
                    {
                        if (tag != null)
                        {
                            BeaconSensorsHelper.AssignSensorsValueToTheAsset(tag, Asset);
                            var tagType = TagType.Beacon;
                            string message;
                            // Unlike OnTagsRead, the lookup passes the current asset's ID, or 0
                            // when there is no asset.
                            var association =
                                new NormalAssociationAssetProvider(false).GetAssetAssociation(
                                    tag.ID,
                                    tagType,
                                    this.Asset == null ? 0 : Asset.ID,
                                    out message);

                            // When the dual-tagging provider does not take the tag, the beacon ID
                            // is set first. An existing association then replaces Upc, Epc and
                            // BeaconID with the associated values.
                            if (DualTaggingProvider?.TryToAssociateDualTag(association, null, tagType, tag.ID) != true && Asset != null)
                            {
                                Asset.BeaconID = tag.ID;
                                Asset.MarkModification(AssetModificationType.BeaconId);

                                if (association != null)
                                {
                                    Asset.Upc = association.Upc;
                                    Asset.Epc = association.Epc;
                                    Asset.BeaconID = association.BeaconID;
                                    Asset.MarkModification(AssetModificationType.Upc);
                                    Asset.MarkModification(AssetModificationType.Epc);
                                }
                            }

                            this.UpdateUpcEpcBeaconIdInAssetProperties();
                        }
                    });
        }

        /// <summary>
        /// Starts a new beacon collection. Until ClearBeaconTags sets it back to null, OnTagsRead
        /// collects each distinct beacon tag and beeps only for the first read of each.
        /// </summary>
        public void TagReadStarted()
        {
            beaconTags = new List<BeaconTag>();
        }

        /// <summary>
        /// Tags with an empty ID are skipped without a beep, and ignored tags stop the progress
        /// indicator. Barcodes are first offered to the focused field, and only barcodes that the
        /// handler does not accept are associated. Non-beacon RFID tags supply an EPC. When several
        /// tags of one kind arrive, the last one wins.
        /// </summary>
        public void OnTagsRead(List<ITag> tags, bool beepAllowed, Func<string, bool> tryAssignUpcToFocusedFieldHandler, bool? seccondaryTag = null)
        {
            if (tags != null)
            {
                try
                {
                    bool haveUpcToAssociate = false;
                    bool haveEpcToAssociate = false;

                    string upc = null;
                    string epc = null;

                    foreach (var tag in tags)
                    {
                        var beepAllowedForCurrentTag = true;

                        if (!string.IsNullOrEmpty(tag.ID))
                        {
                            if (BaseViewModel.IgnoreTag(tag))
                            {
                                ViewModel.StopProgress();
                                continue;
                            }

                            if (beaconTags != null && tag is BeaconTag)
                            {
                                // A beacon tag that was already collected, or any beacon tag when
                                // the user cannot associate, is read silently.
                                if (canAssociate && beaconTags.All(t => t.ID != tag.ID))
                                {
                                    beaconTags.Add(tag as BeaconTag);
                                }
                                else
                                {
                                    beepAllowedForCurrentTag = false;
                                }
                            }

                            lock (Locker)
                            {
                                if (tag is BarcodeTag)
                                {
                                    if (!(tryAssignUpcToFocusedFieldHandler?.Invoke((tag as BarcodeTag).Upc) ?? false)
                                        && canAssociate)
                                    {
                                        upc = (tag as BarcodeTag).Upc;
                                        haveUpcToAssociate = true;
                                    }
                                }
                                else if (!(tag is BeaconTag) && tag is RfidTag && canAssociate)
                                {
                                    epc = (tag as RfidTag).Epc;
                                    haveEpcToAssociate = true;
                                }
                            }

                            if (beepAllowedForCurrentTag && beepAllowed)
                            {
                                AudioPlayer.Instance.RfIdTagBeep();
                            }
                        }
                    }

                    // A barcode takes priority over an EPC, so at most one association is made per
                    // call. The lookup passes -1 as the asset ID.
                    if (tags.Any())
                    {
                        if (haveUpcToAssociate)
                        {
                            string message;
                            const TagType Type = TagType.Barcode;

                            var association = new NormalAssociationAssetProvider(false)
                                .GetAssetAssociation(upc, Type, -1, out message);

                            // When the dual-tagging provider does not take the tag, the scanned
                            // value becomes the primary tag and an existing association supplies
                            // the other tag. The beacon ID is copied only when beacon support is
                            // on.
                            if (DualTaggingProvider?.TryToAssociateDualTag(association, seccondaryTag, Type, upc) != true)
                            {
                                Asset.Upc = upc;
                                Asset.MarkModification(AssetModificationType.Upc);

                                if (association != null)
                                {
                                    Asset.Epc = association.Epc;
                                    Asset.MarkModification(AssetModificationType.Epc);

                                    if (AssetContext.Instance.AssetConfiguration?.BeaconDevicesSupport == true)
                                    {
                                        Asset.BeaconID = association.BeaconID;
                                        Asset.MarkModification(AssetModificationType.BeaconId);
                                    }
                                }
                            }
                        }
                        else if (haveEpcToAssociate)
                        {
                            string message;
                            const TagType Type = TagType.Rfid;

                            var association =
                                new NormalAssociationAssetProvider(false).GetAssetAssociation(epc, Type, -1, out message);

                            if (DualTaggingProvider?.TryToAssociateDualTag(association, seccondaryTag, Type, epc) != true)
                            {
                                Asset.Epc = epc;
                                Asset.MarkModification(AssetModificationType.Epc);

                                if (association != null)
                                {
                                    Asset.Upc = association.Upc;
                                    Asset.MarkModification(AssetModificationType.Upc);

                                    if (AssetContext.Instance.AssetConfiguration?.BeaconDevicesSupport == true)
                                    {
                                        Asset.BeaconID = association.BeaconID;
                                        Asset.MarkModification(AssetModificationType.BeaconId);
                                    }
                                }
                            }
                        }
                    }

                    // Inside the try block, so a failed read does not notify the view model.
                    // Exceptions are logged and not rethrown.
                    this.ViewModel.OnViewModelChanged();
                }
                catch (Exception exception)
                {
                    Log.Error("Error occured during tag read.", exception);
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, or null when no collection has been started.
        /// </summary>
        public List<BeaconTag> GetBeaconTags()
        {
            return beaconTags;
        }

        public void ClearBeaconTags()
        {
            beaconTags = null;
        }

        public void CleanSecondaryTags(IEnumerable<AssetTag> removedTags)
        {
            DualTaggingProvider?.CleanSecondaryTags(removedTags);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Case-insensitive lookup by column that returns the first match. It searches the title
        /// boxes too, and returns null for fields that ReadOnlyField excluded.
        /// </summary>
        private IDynamicPropertyEditor GetEditBox(string column)
        {
            lock (Locker)
            {
                return this.AssetProperties.FirstOrDefault(p => p.FieldConfiguration != null && p.FieldConfiguration.Column.ToUpper() == column.ToUpper());
            }
        }

        private IDynamicPropertyEditor GetReadonlyBox(string column)
        {
            lock (Locker)
            {
                return this.AssetReadonlyProperties.FirstOrDefault(p => p.FieldConfiguration != null && p.FieldConfiguration.Column.ToUpper() == column.ToUpper());
            }
        }

        /// <summary>
        /// The factory ignores the value, so it is set here after the box is created.
        /// </summary>
        private IDynamicPropertyEditor AddEditBox(DynamicFieldConfiguration configuration, object value, Asset asset)
        {
            var method = this.GetFactoryMethod(configuration);

            var box = method(configuration, value, asset);
            box.Value = value;
            lock (Locker)
            {
                this.AssetProperties.Add(box);
            }

            return box;
        }

        private IDynamicPropertyEditor AddReadonlyBox(DynamicFieldConfiguration configuration, object value, Asset asset)
        {
            var method = this.GetFactoryMethod(configuration);

            var box = method(configuration, value, asset);
            box.Value = value;
            lock (Locker)
            {
                this.AssetReadonlyProperties.Add(box);
            }

            return box;
        }

        /// <summary>
        /// Sets the UPC configuration's IsReadOnly on the shared global configuration object. The
        /// loop calls the activity only for default-attribute, non-Boolean fields that are not
        /// read-only. Read-only fields get no box at all, rather than a box that cannot be edited.
        /// </summary>
        private void ForEachReadWriteField(DynamicFieldActivity activity)
        {
            var configuration = this.GetAssetConfiguration();
            if (configuration?.Upc != null)
            {
                configuration.Upc.IsReadOnly = ReadOnlyField(configuration.Upc);
            }

            for (int i = 0; i < configuration.Fields.Count; i++)
            {
                var fieldConfiguration = configuration.Fields[i];
                if (configuration.Fields[i].DefaultAttribute && configuration.Fields[i].Type != CompactPropertyType.Boolean && !ReadOnlyField(fieldConfiguration))
                {
                    activity(fieldConfiguration, i);
                }
            }
        }

        /// <summary>
        /// A field is read-only when its configuration says so, or when its column appears in the
        /// read-only or not-allowed list. The location's list wins when it is non-empty, otherwise
        /// the asset's list is used. Names are trimmed and compared without regard to case, so
        /// "Serial, Notes" matches the column "notes".
        /// </summary>
        private bool ReadOnlyField(DynamicFieldConfiguration fieldConfiguration)
        {
            if (fieldConfiguration.IsReadOnly)
            {
                return true;
            }
            if (this.readonlySplitedFields == null)
            {
                var readOnlyFields = new List<string>();

                string strReadOnly = string.IsNullOrEmpty(this.location?.ReadOnlyAssetFields) ? this.Asset?.ReadOnlyAssetFields : this.location?.ReadOnlyAssetFields;
                if (!string.IsNullOrEmpty(strReadOnly))
                {
                    readOnlyFields.AddRange(strReadOnly.Split(','));
                }

                string strRestricted = string.IsNullOrEmpty(this.location?.NotAllowedAssetFields) ? this.Asset?.NotAllowedAssetFields : this.location?.NotAllowedAssetFields;
                if (!string.IsNullOrEmpty(strRestricted))
                {
                    readOnlyFields.AddRange(strRestricted.Split(','));
                }

                if (readOnlyFields.Count > 0)
                {
                    this.readonlySplitedFields = readOnlyFields.ToArray();
                }
            }

            if ((this.readonlySplitedFields != null) && (this.readonlySplitedFields.Length > 0) && this.readonlySplitedFields.Any(field => string.Equals(field.Trim(), fieldConfiguration.Column, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// When the user cannot edit operational status, the Boolean fields get no editors, and
        /// AssignValuesToAsset and ValidateReadOnly leave them untouched.
        /// </summary>
        private void ForEachReadonlyField(DynamicFieldActivity activity)
        {
            if (!AppServiceInfo.Instance.User.CanEditOperationalStatus)
            {
                return;
            }

            var configuration = this.GetAssetConfiguration();
            for (int i = 0; i < configuration.Fields.Count; i++)
            {
                var fieldConfiguration = configuration.Fields[i];

                if (configuration.Fields[i].Type == CompactPropertyType.Boolean && configuration.Fields[i].DefaultAttribute && !this.ReadOnlyField(fieldConfiguration))
                {
                    activity(fieldConfiguration, i);
                }
            }
        }

        /// <summary>
        /// The asset-class column always gets the class list editor whatever its type. Any type
        /// without a registered factory gets a string editor.
        /// </summary>
        private EditBoxFactoryMethod GetFactoryMethod(DynamicFieldConfiguration configuration)
        {
            if (configuration.Column.Trim().ToLower() == "assetclassid")
            {
                return this.AssetClassListBoxFactoryMethod;
            }

            EditBoxFactoryMethod method;
            if (!this.editBoxes.TryGetValue(configuration.Type, out method))
            {
                method = this.StringBoxFactoryMethod;
            }

            return method;
        }

        private IDynamicPropertyEditor IntegerBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            return new IntegerPropertyEditor() { FieldConfiguration = fieldConfiguration, IsRequired = fieldConfiguration.Required };
        }

        private IDynamicPropertyEditor DateTimeBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            return new DateTimePropertyEditorBase() { FieldConfiguration = fieldConfiguration, IsRequired = fieldConfiguration.Required };
        }

        private IDynamicPropertyEditor DateBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            return new DateTimePropertyEditorBase() { FieldConfiguration = fieldConfiguration, IsRequired = fieldConfiguration.Required };
        }

        private IDynamicPropertyEditor TimeBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            return new DateTimePropertyEditorBase() { FieldConfiguration = fieldConfiguration, IsRequired = fieldConfiguration.Required };
        }

        private IDynamicPropertyEditor DecimalBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            return new DecimalPropertyEditor() { FieldConfiguration = fieldConfiguration, IsRequired = fieldConfiguration.Required };
        }

        /// <summary>
        /// MaxLength is set only for string field configurations. Other configurations routed here
        /// keep the editor's default limit.
        /// </summary>
        private IDynamicPropertyEditor StringBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            var box = new StringPropertyEditor() { IsRequired = fieldConfiguration.Required, FieldConfiguration = fieldConfiguration };
            var stringConfiguration = fieldConfiguration as StringFieldConfiguration;
            if (stringConfiguration != null)
            {
                box.MaxLength = stringConfiguration.Length;
            }

            return box;
        }

        /// <summary>
        /// The items are every asset class, loaded each time a box is built.
        /// </summary>
        private IDynamicPropertyEditor AssetClassListBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            return new AssetClassListBoxPropertyEditor()
                       {
                           IsReadOnly = ReadOnlyField(fieldConfiguration),
                           IsRequired = fieldConfiguration.Required,
                           FieldConfiguration = fieldConfiguration,
                           DataSource = new AssetsClassManager().GetAll()
                       };
        }

        /// <summary>
        /// A child list is filtered by the parent's value at the parent configuration's Index in
        /// asset.Fields. For example, if Fields[3] holds 7, the items come from manager.Get(column,
        /// 7), and a value of 0 or less gives an empty list.
        /// </summary>
        private IDynamicPropertyEditor ListBoxFactoryMethod(
            DynamicFieldConfiguration fieldConfiguration,
            object value,
            Asset asset)
        {
            List<ListFieldItem> dataSource = null;
            var box = new ListBoxPropertyEditor() { IsRequired = fieldConfiguration.Required };
            var listFieldConfiguarion = fieldConfiguration as ListFieldConfiguration;
            //if it is a child list picker - get parent items to build right list of children
            if (!string.IsNullOrEmpty(listFieldConfiguarion?.LinkedList))
            {
                if (asset?.Fields != null)
                {
                    var parentFieldConfiguration = DrabeLix.Common.Configuration.ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.Fields.FirstOrDefault(c => c.Column.ToUpper() == listFieldConfiguarion.LinkedList.ToUpper()) as ListFieldConfiguration;
                    if (parentFieldConfiguration != null)
                    {
                        var index = parentFieldConfiguration.Index;
                        if (index > -1 && index < asset.Fields.Count)
                        {
                            var tempObject = asset.Fields[index];
                            if (tempObject != null)
                            {
                                var itemId = Convert.ToInt32(tempObject);
                                dataSource = itemId > 0 ? this.manager.Get(fieldConfiguration.Column, (int?)itemId) : new List<ListFieldItem>();
                            }
                        }
                    }
                }
            }
            // Falls back to the full list when this is not a child list, or when the parent
            // configuration, its index or its value is missing.
            if (dataSource == null)
            {
                dataSource = this.manager.Get(fieldConfiguration.Column);
            }

            box.FieldConfiguration = fieldConfiguration;
            box.DataSource = dataSource;
            return box;
        }

        /// <summary>
        /// Static, and sets no IsRequired, so Boolean editors use the editor's default for
        /// IsRequired.
        /// </summary>
        private static IDynamicPropertyEditor BooleanBoxFactoryMethod(DynamicFieldConfiguration fieldConfiguration, object value, Asset asset)
        {
            return new BooleanPropertyEditor() { FieldConfiguration = fieldConfiguration };
        }

        /// <summary>
        /// Returns true, meaning hide, when the column is an attribute of some class but not of the
        /// current one, or when there is no current class. Columns tied to no class are never
        /// hidden. Names are compared without regard to case and without trimming. For example,
        /// "Voltage", found only in another class's attributes, is hidden.
        /// </summary>
        private bool AttributeIsNotFromCurrentAssetClass(DynamicFieldConfiguration fieldConfiguration, AssetClass currentAssetClass, IEnumerable<AssetClassAttributes> currentAssetClassAttributes, IEnumerable<AssetClassAttributes> allAssetClassAttributes)
        {
            if (allAssetClassAttributes == null)
            {
                return false;
            }

            var inAnyAssetClass = allAssetClassAttributes.Any(attribute => attribute.Attribute.ToLower() == fieldConfiguration.Column.ToLower());
            if (currentAssetClass == null && inAnyAssetClass)
            {
                return true;
            }

			if (currentAssetClassAttributes != null && currentAssetClassAttributes.Any(attribute => attribute.Attribute.ToLower() == fieldConfiguration.Column.ToLower()))
            {
                return false;
            }

            if (inAnyAssetClass)
            {
                return true;
            }

            return false;
        }

        #endregion

	    /// <summary>
	    /// No finalizer is declared, so the dual-tagging provider is released only when Dispose is
	    /// called.
	    /// </summary>
	    public void Dispose()
	    {
	        this.Dispose(true);
	    }

	    /// <summary>
	    /// Drops the asset, the view model, the handler and both editor lists. After this, methods
	    /// that enumerate the lists or use Asset or ViewModel fail, while the static Locker
	    /// remains.
	    /// </summary>
	    protected virtual void Dispose(bool disposing)
	    {
		    if (disposing)
		    {
			    DualTaggingProvider?.Dispose();
				this.ViewModel = null;
				this.UpcEpcModifiedHandler = null;
				this.Asset = null;
				this.OriginalAsset = null;
			    this.assetProperties = null;
			    this.assetReadonlyProperties = null;
			    editBoxes.Clear();
		    }
	    }

        /// <summary>
        /// Checks the visible, editable Boolean boxes and reports only the first failure. A failing
        /// required field gets the required message and any other field gets the template.
        /// </summary>
        private bool ValidateReadOnly(BaseViewModel viewModel)
        {
            var res = true;

            DynamicFieldActivity validateValue = delegate(DynamicFieldConfiguration config, int rank)
                {
                    if (res)
                    {
                        var box = this.GetReadonlyBox(config.Column);
                        if (box != null && !box.IsReadOnly && !box.Hidden && !box.Validate().IsValid)
                        {
                            if (config.Required)
                            {
                                viewModel.ReportError("Field: "+config.Title+" is required.");
                                res = false;
                            }
                            else
                            {
                                viewModel.ReportError(string.Format(Resources.FieldValidationErrorTemplate, config.Title, config.ValidationErrorText));
                                res = false;
                            }
                        }
                    }
                };

            ForEachReadonlyField(validateValue);

            return res;
        }

        /// <summary>
        /// Adds a read-only system box to the editable list. Its Title is what
        /// UpdateUpcEpcBeaconIdInAssetProperties matches on, and AssignValuesToAsset and Validate
        /// skip it because it is read-only.
        /// </summary>
        public void AddAssetTitle(DynamicFieldConfiguration configuration, string label, string value, bool isSystem)
        {
            var box = new StringPropertyEditor()
                          {
                              FieldConfiguration = configuration,
                              IsReadOnly = true,
                              IsRequired = false,
                              IsSystem = isSystem,
                              Value = value,
                              Title = label,
                              Hidden = false
                          };

            lock (Locker)
            {
                this.AssetProperties.Add(box);
            }
        }

        /// <summary>
        /// Without a dual-tagging provider the association counts as valid and message stays null.
        /// </summary>
        public bool ValidateAssociation(IAssetProvider assetProvider, int id, out string message)
        {
            message = null;
            return DualTaggingProvider?.ValidateAssociation(assetProvider, id, out message) ?? true;
        }

        /// <summary>
        /// Like ValidateAssociation, a missing dual-tagging provider gives true with a null
        /// message.
        /// </summary>
        public bool TryToAssignSeccondaryAssociation(Asset assetLocal, out string message)
        {
            message = null;
            return DualTaggingProvider?.TryToAssignSeccondaryAssociation(this.assetTagsProvider, assetLocal, out message) ?? true;
        }
    }
}
