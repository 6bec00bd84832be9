/*
 * Time dynamic field that returns an empty TimeFieldConfiguration for the base class to fill.
 */
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    public class XmlTimeField : XmlDynamicField
    {
        protected override DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new TimeFieldConfiguration();
        }
    }
}
