/*
 * String dynamic field whose Length attribute is passed to StringFieldConfiguration and copied
 * back on assignment.
 */
using System.Xml.Serialization;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    public class XmlStringField : XmlDynamicField
    {
        [XmlAttribute("Length")]
        public int Length;

        protected override DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new StringFieldConfiguration(this.Length);
        }

        protected override void OnAssignFieldConfiguration(DynamicFieldConfiguration fieldConfiguration)
        {
            base.OnAssignFieldConfiguration(fieldConfiguration);
            // Requires a StringFieldConfiguration. Any other type makes this cast throw
            // InvalidCastException after the base values have already been copied.
            StringFieldConfiguration config = (StringFieldConfiguration)fieldConfiguration;
            this.Length = config.Length;
        }
    }
}
