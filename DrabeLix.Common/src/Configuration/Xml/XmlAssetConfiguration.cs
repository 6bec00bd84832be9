/*
 * Defines the XmlSerializer shape of the asset configuration section and the dynamic field element
 * types it can contain. Fixed fields and DiagnosticConfiguration are child elements and most flags
 * are attributes. DynamicFields is a mixed list whose element name picks the class, so an
 * <Integer> element becomes an XmlIntegerField. ConfigurationManager converts this object to and
 * from DynamicAssetConfiguration, and the small subclasses here only name the runtime field
 * configuration class for their element kind.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Gps;

namespace DrabeLix.Common.Configuration.Xml
{
    public class XmlAssetConfiguration
    {
        [XmlElement("Upc")]
        public XmlFixedStringField Upc;
        [XmlElement("Epc")]
        public XmlFixedStringField Epc;
        [XmlElement("BeaconID")]
        public XmlFixedStringField BeaconID;
        [XmlElement("ParentAssetGuidID")]
        public XmlFixedStringField ParentAssetGuidID;
        /// <summary>
        /// Attributes absent from the file keep the type default on deserialization, so flags read
        /// as false and the ints as 0.
        /// </summary>
        [XmlAttribute("NameFormat")]
        public string NameFormat;
        [XmlAttribute("GpsConfigurationEnabled")]
        public bool GpsConfigurationEnabled;
        [XmlAttribute("AssetGpsDisplayType")]
        public AssetGpsDisplayType AssetGpsDisplayType;
        [XmlAttribute("CaptureGpsDuringReplacement")]
        public bool CaptureGpsDuringReplacement;
        [XmlAttribute("MinGpsAccuracy")]
        public int MinGpsAccuracy;
        [XmlAttribute("AssetReplacementAllowed")]
        public bool AssetReplacementAllowed;
        [XmlAttribute("InventoryAssetsAllowed")]
        public bool InventoryAssetsAllowed;
        [XmlAttribute("LoginTimeout")]
        public int LoginTimeout;
        [XmlAttribute("EnforceAssetsToBePlacedInLeafLocationsOnly")]
        public bool EnforceAssetsToBePlacedInLeafLocationsOnly;
        [XmlAttribute("AllowedAttachImagesToAsset")]
        public bool AllowedAttachImagesToAsset;
        [XmlAttribute("MultipleAssetTagsSupport")]
        public bool MultipleAssetTagsSupport;
        [XmlAttribute("BeaconDevicesSupport")]
        public bool BeaconDevicesSupport;
        [XmlAttribute("RfidSupport")]
        public bool RfidSupport;
        /// <summary>
        /// Kept as text so that an unknown mode does not break deserialization;
        /// GetAssetConfiguration parses it and falls back to null.
        /// </summary>
        [XmlAttribute("DefaultInventoryMode")]
        public string DefaultInventoryMode;
        [XmlAttribute("UseOnlineModeToHandleInventoryExceptions")]
        public bool UseOnlineModeToHandleInventoryExceptions;
        [XmlAttribute("AllowToChangeAssetLocationDuringAssociation")]
        public bool AllowToChangeAssetLocationDuringAssociation;
        [XmlAttribute("AutodetectLocationBasedOnGps")]
        public bool AutodetectLocationBasedOnGps;
        [XmlAttribute("AutodetectLocationBasedOnBle")]
        public bool AutodetectLocationBasedOnBle;
        [XmlAttribute("AutoInventory")]
        public bool AutoInventory;
        [XmlAttribute("DisplayAlertIfInventoryIsIncomplete")]
        public bool DisplayAlertIfInventoryIsIncomplete;
        [XmlAttribute("MaximumTimeToCompleteInventoryInSeconds")]
        public int MaximumTimeToCompleteInventoryInSeconds;
        [XmlAttribute("DisplayAssetsCountForLocations")]
        public bool DisplayAssetsCountForLocations;
        [XmlAttribute("OcrSupport")]
        public bool OcrSupport;
        [XmlElement("DiagnosticConfiguration")]
        public DiagnosticConfiguration DiagnosticConfiguration;
        /// <summary>
        /// DualTaggingSupport and ParentChildAssociationsSupported are child elements, not
        /// attributes like the other flags, so the file must carry them as
        /// &lt;DualTaggingSupport&gt;true&lt;/DualTaggingSupport&gt;; an attribute with that name
        /// would not be read.
        /// </summary>
        [XmlElement("DualTaggingSupport")] 
        public bool DualTaggingSupport;
        [XmlElement("ParentChildAssociationsSupported")]
        public bool ParentChildAssociationsSupported;


        /// <summary>
        /// Each listed element name maps to one XmlDynamicField subclass, and XmlSerializer handles
        /// only the types listed. The list starts empty, so a section without dynamic fields leaves
        /// it empty rather than null.
        /// </summary>
        [XmlElement("String", typeof(XmlStringField))]
        [XmlElement("Integer", typeof(XmlIntegerField))]
        [XmlElement("Date", typeof(XmlDateField))]
        [XmlElement("Time", typeof(XmlTimeField))]
        [XmlElement("DateTime", typeof(XmlDateTimeField))]
        [XmlElement("Decimal", typeof(XmlDecimalField))]
        [XmlElement("List", typeof(XmlListField))]
        [XmlElement("Boolean", typeof(XmlBooleanField))]
        public List<XmlDynamicField> DynamicFields = new List<XmlDynamicField>();

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object.
        /// </summary>
        public XmlAssetConfiguration()
        {
        }

        public void Validate()
        {
        }
    }

    public class XmlBooleanField : XmlDynamicField
    {
        /// <summary>
        /// Supplies the empty runtime configuration for a &lt;Boolean&gt; element; the subclasses
        /// below do the same for Date, DateTime and Decimal.
        /// </summary>
        protected override Common.CustomEntities.DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new Common.CustomEntities.BooleanFieldConfiguration();
        }
    }
    public class XmlDateField : XmlDynamicField
    {
        protected override Common.CustomEntities.DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new Common.CustomEntities.DateFieldConfiguration();
        }
    }
    public class XmlDateTimeField : XmlDynamicField
    {
        protected override Common.CustomEntities.DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new Common.CustomEntities.DateTimeFieldConfiguration();
        }
    }
    public class XmlDecimalField : XmlDynamicField
    {
        protected override Common.CustomEntities.DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new Common.CustomEntities.DecimalFieldConfiguration();
        }
    }
}
