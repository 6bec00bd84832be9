/*
 * Integer dynamic field that supplies an empty IntegerFieldConfiguration, which the base
 * GetFieldConfiguration then fills.
 */
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Common.Configuration.Xml
{
    public class XmlIntegerField : XmlDynamicField
    {
        protected override DynamicFieldConfiguration OnGetFieldConfiguration()
        {
            return new IntegerFieldConfiguration();
        }
    }
}
