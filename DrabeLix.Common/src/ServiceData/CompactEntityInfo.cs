/*
 * Base for compact entity descriptions, holding a name format string and a list of property
 * descriptions.
 */
using System.Collections.Generic;

namespace DrabeLix.Common.ServiceData
{
    public class CompactEntityInfo
    {
        private string nameFormat;

        private List<CompactPropertyInfo> properties = new List<CompactPropertyInfo>();

        public CompactEntityInfo()
        {
        }

        public string NameFormat
        {
            get
            {
                return nameFormat;
            }
            set
            {
                nameFormat = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, but the setter accepts any value, null included.
        /// </summary>
        public List<CompactPropertyInfo> Properties
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }
    }
}
