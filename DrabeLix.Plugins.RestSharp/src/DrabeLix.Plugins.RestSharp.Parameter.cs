/*
 * One named request parameter whose type says where its value goes.
 */
namespace DrabeLix.Plugins.RestSharp
{
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }

        public ParameterTypeEnum ParameterType { get; set; }
    }
}
