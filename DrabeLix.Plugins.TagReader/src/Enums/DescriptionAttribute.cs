/*
 * Attribute carrying an optional description text; the parameterless constructor leaves
 * Description null until it is set.
 */
using System;

namespace DrabeLix.Plugins.TagReader.Enums
{
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute()
        {
            
        }

        public DescriptionAttribute(string description)
        {
            this.Description = description;
        }

        public string Description { get; set; }
    }
}
