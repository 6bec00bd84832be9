/*
 * Describes one entity property for service data: its title, name, type, length, position, default
 * value and validation settings. Every member is a plain get/set over a backing field, or an
 * auto-property, with no checks or conversions. Rules such as Required, IsReadOnly or
 * RequireUniqueness are only stored, and nothing in this class enforces them.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.ServiceData
{
    public class CompactPropertyInfo
    {
        private string title;

        private string name;

        private CompactPropertyType type;

        /// <summary>
        /// Defaults to 0 when never set; no range is checked.
        /// </summary>
        private int length;

        private bool isReadOnly;

        /// <summary>
        /// Only stored; setting Required or IsReadOnly has no effect inside this class.
        /// </summary>
        private bool required;

        private string validationErrorText;

        private bool usedForSearch;

        private bool defaultAttribute;

        /// <summary>
        /// Nullable, so a description can leave visibility unset instead of choosing true or false.
        /// </summary>
        private bool? visibleOnMobileDevice;

        /// <summary>
        /// Kept as a string whatever Type says; no conversion to the property's type happens here.
        /// </summary>
        private string defaultValue;

        private string linkedList;

        /// <summary>
        /// Defaults to 0, and duplicate positions across properties are not prevented here.
        /// </summary>
        private int position;

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public CompactPropertyType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
            set
            {
                isReadOnly = value;
            }
        }

        public bool Required
        {
            get
            {
                return required;
            }
            set
            {
                required = value;
            }
        }

        public string ValidationErrorText
        {
            get
            {
                return validationErrorText;
            }
            set
            {
                validationErrorText = value;
            }
        }

        public bool UsedForSearch
        {
            get
            {
                return usedForSearch;
            }
            set
            {
                usedForSearch = value;
            }
        }

        public bool DefaultAttribute
        {
            get
            {
                return defaultAttribute;
            }
            set
            {
                defaultAttribute = value;
            }
        }

        public bool? VisibleOnMobileDevice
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

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        /// <summary>
        /// Auto-property with no backing field, nullable like VisibleOnMobileDevice so that unset
        /// stays apart from false.
        /// </summary>
        public bool? RequireUniqueness { get; set; }

        public string LinkedList
        {
            get
            {
                return linkedList;
            }
            set
            {
                linkedList = value;
            }
        }
    }
}
