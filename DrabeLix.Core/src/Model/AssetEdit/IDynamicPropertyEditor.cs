/*
 * Describes the editor for one dynamic asset field: its title, configuration and value, flags for
 * read-only, required, system and hidden, its display position, and validation.
 */
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
    public interface IDynamicPropertyEditor
    {
        string Title { get; set; }
        DynamicFieldConfiguration FieldConfiguration { get; set; }
        object Value { get; set; }
        bool IsReadOnly { get; set; }
        bool IsRequired { get; }
        bool IsSystem { get; set; }
        int Position { get; }
        bool Hidden { get; set; }

        ValidationResult Validate();
    }
}
