/*
 * List dynamic field with a LinkedList XML attribute. The attribute is passed into
 * ListFieldConfiguration when a configuration is built and copied back when one is assigned.
 */
using System.Xml.Serialization;
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    public class XmlListField : XmlDynamicField
    {
        [XmlAttribute("LinkedList")]
        public string LinkedList;

        protected override DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            var configuration = new ListFieldConfiguration(this.LinkedList);

            return configuration;
        }

        protected override void OnAssignFieldConfiguration(DynamicFieldConfiguration fieldConfiguration)
        {
            base.OnAssignFieldConfiguration(fieldConfiguration);

            // Given a configuration that is not a list, only the shared base values are copied and
            // LinkedList keeps its current value.
            if (fieldConfiguration is ListFieldConfiguration)
                this.LinkedList = (fieldConfiguration as ListFieldConfiguration).LinkedList;
        }
    }
}
