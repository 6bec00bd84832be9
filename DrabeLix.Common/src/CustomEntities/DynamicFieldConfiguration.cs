/*
 * Base definition of one dynamic field: its title, column, data type, validation and display
 * flags, plus a type-specific default that subclasses supply through OnGetDefaultValue. A field
 * finds the slot for its value in an asset by looking itself up in the shared AssetContext asset
 * configuration. So Value and AssignValue only work once that configuration is loaded and contains
 * this field. Equality compares every stored setting except the derived parameter name, and the
 * hash mixes the same settings.
 */
using System;
using System.Linq;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;

namespace DrabeLix.Common.CustomEntities
{
    public abstract class DynamicFieldConfiguration : IEquatable<DynamicFieldConfiguration>
    {
        private string title;
        private string column;
        private CompactPropertyType type;
        private bool isReadOnly;
        private bool required;
        private string validationErrorText;
        private bool usedForSearch;
        /// <summary>
        /// Stays null until Column is first set, and has no setter of its own, so afterwards it is
        /// always '@' followed by the current column.
        /// </summary>
        private string parameterName;
        private bool defualtAttribute;
        private string defaultValue;
        private bool visibleOnMobileDevice;
        private int position;
        private bool requireUniqueness;
        
        public DynamicFieldConfiguration(CompactPropertyType type)
        {
            this.type = type;
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Column
        {
            get { return column; }
            // Setting Column also rebuilds ParameterName, so Column "Serial" gives "@Serial"; a
            // null column yields "@".
            set 
            {
                column = value;
                parameterName = '@' + column;
            }
        }

        public CompactPropertyType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        public bool Required
        {
            get { return required; }
            set { required = value; }
        }

        public string ValidationErrorText
        {
            get { return validationErrorText; }
            set { validationErrorText = value; }
        }

        public bool UsedForSearch
        {
            get { return usedForSearch; }
            set { usedForSearch = value; }
        }

        public int Position
        {
            get { return position; }
            set { position = value; }
        }

        public bool DefaultAttribute
        {
            get { return defualtAttribute; }
            set { defualtAttribute = value; }
        }

        public bool VisibleOnMobileDevice
        {
            get
            {
                return visibleOnMobileDevice;
            }
            set
            {
                visibleOnMobileDevice = value;
            }
        }

        public string ParameterName
        {
            get { return parameterName; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        public bool RequireUniqueness
        {
            get
            {
                return requireUniqueness;
            }
            set
            {
                requireUniqueness = value;
            }
        }

        /// <summary>
        /// Public entry to the type-specific default; the subclass decides how the DefaultValue
        /// text becomes a typed value or null.
        /// </summary>
        public object GetDefaultValue()
        {
            return OnGetDefaultValue();
        }

        protected abstract object OnGetDefaultValue();

        public int Index
        {
            // Position of this definition in the current asset configuration's field list, which
            // is also where its value sits in an asset's Fields. It is -1 when no configuration or
            // field list is loaded, or when this field is not in it.
            get { return AssetContext.Instance.AssetConfiguration?.Fields?.IndexOf(this) ?? -1;}
        }

        /// <summary>
        /// Returns null for a null asset. Otherwise it reads the asset's value at Index, so the
        /// asset must be laid out by the same configuration that Index consults.
        /// </summary>
        public object Value(Entities.Assets.Asset asset)
        {
            //ASSET MUST HAVE IT'S CONFIGURATION SET BEFORE
            return asset?.Fields[Index];
        }

        // ASSET MUST HAVE IT'S CONFIGURATION SET BEFORE
        public bool AssignValue<T>(Entities.Assets.Asset asset,T value)
        {
            // Index is read once into a local and checked against the asset's own Fields count. A
            // missing configuration (-1) or a shorter asset therefore returns false instead of
            // writing.
            if (asset != null)
            {
                var index = Index;
                if (index >= 0 && index < asset.Fields.Count)
                {
                    asset.Fields[index] = value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares the twelve stored settings one by one with Object.Equals and returns false at
        /// the first difference. parameterName is skipped because Column determines it.
        /// </summary>
        public bool Equals(DynamicFieldConfiguration dynamicFieldConfiguration)
        {
            if(dynamicFieldConfiguration == null)
            {
                return false;
            }
            if(!Object.Equals(this.title,dynamicFieldConfiguration.title))
            {
                return false;
            }
            if(!Object.Equals(this.column,dynamicFieldConfiguration.column))
            {
                return false;
            }
            if (!Object.Equals(this.type,dynamicFieldConfiguration.type))
            {
                return false;
            }
            if (!Object.Equals(this.isReadOnly,dynamicFieldConfiguration.isReadOnly))
            {
                return false;
            }
            if (!Object.Equals(this.required,dynamicFieldConfiguration.required))
            {
                return false;
            }
            if (!Object.Equals(this.validationErrorText,dynamicFieldConfiguration.validationErrorText))
            {
                return false;
            }
            if (!Object.Equals(this.usedForSearch,dynamicFieldConfiguration.usedForSearch))
            {
                return false;
            }
            if (!Object.Equals(this.defualtAttribute,dynamicFieldConfiguration.defualtAttribute))
            {
                return false;
            }
            if (!Object.Equals(this.defaultValue,dynamicFieldConfiguration.defaultValue))
            {
                return false;
            }
            if (!Object.Equals(this.position,dynamicFieldConfiguration.position))
            {
                return false;
            }
            if (!Object.Equals(this.visibleOnMobileDevice, dynamicFieldConfiguration.visibleOnMobileDevice))
            {
                return false;
            }
            if (!Object.Equals(this.requireUniqueness,dynamicFieldConfiguration.requireUniqueness))
            {
                return false;
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            // The as-cast turns an argument of another type into null, which the typed overload
            // rejects.
            return this.Equals(obj as DynamicFieldConfiguration);
        }

        public override int GetHashCode()
        {
            // Folds the same twelve settings as Equals with a multiplier of 29, counting null
            // strings as 0 and bools as 1 or 0. Arithmetic wraps on overflow in the default
            // unchecked context, so equal objects produce equal hashes.
            int result = title != null ? title.GetHashCode() : 0;
            result = 29 * result + (column != null ? column.GetHashCode() : 0);
            result = 29 * result + type.GetHashCode();
            result = 29 * result + isReadOnly.GetHashCode();
            result = 29 * result + visibleOnMobileDevice.GetHashCode();
            result = 29 * result + required.GetHashCode();
            result = 29 * result + (validationErrorText != null ? validationErrorText.GetHashCode() : 0);
            result = 29 * result + usedForSearch.GetHashCode();
            result = 29 * result + defualtAttribute.GetHashCode();
            result = 29 * result + position.GetHashCode();
            result = 29 * result + (defaultValue != null ? defaultValue.GetHashCode() : 0);
            result = 29 * result + requireUniqueness.GetHashCode();
            return result;
        }

        /// <summary>
        /// Default display conversion through ToString, with an empty string for null; subclasses
        /// override it for formats such as times.
        /// </summary>
        public virtual string ConvertValueToString(object value)
        {
            if (value != null)
            {
                return value.ToString();
            }
            return string.Empty;
        }
    }
}
