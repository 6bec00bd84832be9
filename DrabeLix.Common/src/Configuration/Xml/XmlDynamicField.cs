using System.Xml.Serialization;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    /// <summary>
    /// Base class for all fields configuration types wrapped by XmlDynamicField
    /// </summary>
    public abstract class XmlDynamicField
    {
        /// <summary>
        /// Dynamic field title.
        /// </summary>
        [XmlAttribute("Title")]
        public string Title;

        /// <summary>
        /// Database field name associated with dynamic field.
        /// </summary>
        [XmlAttribute("Column")]
        public string Column;

        /// <summary>
        /// Indicates whether field is read-only in language visibility context.
        /// </summary>
        [XmlAttribute("IsReadOnly")]
        public bool IsReadOnly;

        /// <summary>
        /// Indicates whether user must provide value for this field.
        /// </summary>
        [XmlAttribute("Required")]
        public bool Required;

        /// <summary>
        /// Custom validation message if Required property set to true and user did not specify value for this field.
        /// </summary>
        [XmlAttribute("ValidationErrorText")]
        public string ValidationErrorText;

        /// <summary>
        /// Indicates whether field can be considered when searching for assets.
        /// </summary>
        [XmlAttribute("UsedForSearch")]
        public bool UsedForSearch;

        /// <summary>
        /// Indicates whether field is visible in mobile device context.
        /// </summary>
        [XmlAttribute("VisibleOnMobileDevice")]
        public bool VisibleOnMobileDevice;

        /// <summary>
        /// Indicates whether field is one of default dynamic fields.
        /// </summary>
        [XmlAttribute("DefaultAttribute")]
        public bool DefaultAttribute;

        /// <summary>
        /// Layout position of dynamic field on page.
        /// </summary>
        [XmlAttribute("Position")]
        public int Position;

        /// <summary>
        /// Default value.
        /// </summary>
        [XmlAttribute("DefaultValue")]
        public string DefaultValue;

        /// <summary>
        /// Field must have unique value.
        /// </summary>
        [XmlAttribute("RequireUniqueness")]
        public bool RequireUniqueness;

        /// <summary>
        /// Descendant classes will return instance of corresponding DynamicFieldConfiguration.
        /// </summary>
        /// <returns>DynamicFieldConfiguration.</returns>
        protected abstract DynamicFieldConfiguration OnGetFieldConfiguration();

        /// <summary>
        /// Returns instance of corresponding DynamicFieldConfiguration filled with values of this field.
        /// </summary>
        /// <returns>DynamicFieldConfiguration.</returns>
        public DynamicFieldConfiguration GetFieldConfiguration()
        {
            // The subclass supplies the concrete configuration type and any type-specific
            // settings; the shared attributes below are copied over it, so a subclass cannot
            // override them here.
            var configuration = this.OnGetFieldConfiguration();

            configuration.Title = this.Title;
            configuration.Column = this.Column;
            configuration.IsReadOnly = this.IsReadOnly;
            configuration.Required = this.Required;
            configuration.ValidationErrorText = this.ValidationErrorText;
            configuration.UsedForSearch = this.UsedForSearch;
            configuration.VisibleOnMobileDevice = this.VisibleOnMobileDevice;
            configuration.DefaultAttribute = this.DefaultAttribute;
            configuration.DefaultValue = this.DefaultValue;
            configuration.Position = this.Position;
            configuration.RequireUniqueness = this.RequireUniqueness;

            return configuration;
        }

        /// <summary>
        /// Copies the shared values, plus any type-specific ones a subclass adds, from a
        /// configuration back into this XML field, for example before writing it out.
        /// </summary>
        public void AssignFieldConfiguration(DynamicFieldConfiguration fieldConfiguration)
        {
            this.OnAssignFieldConfiguration(fieldConfiguration);
        }

        /// <summary>
        /// Subclasses that override this should call the base first so the shared attributes are
        /// still copied.
        /// </summary>
        protected virtual void OnAssignFieldConfiguration(DynamicFieldConfiguration fieldConfiguration)
        {
            this.Title = fieldConfiguration.Title;
            this.Column = fieldConfiguration.Column;
            this.IsReadOnly = fieldConfiguration.IsReadOnly;
            this.Required = fieldConfiguration.Required;
            this.ValidationErrorText = fieldConfiguration.ValidationErrorText;
            this.UsedForSearch = fieldConfiguration.UsedForSearch;
            this.DefaultAttribute = fieldConfiguration.DefaultAttribute;
            this.Position = fieldConfiguration.Position;
            this.DefaultValue = fieldConfiguration.DefaultValue;
            this.VisibleOnMobileDevice = fieldConfiguration.VisibleOnMobileDevice;
            this.RequireUniqueness = fieldConfiguration.RequireUniqueness;
        }
    }
}
