/*
 * Describes a read-only list row made of a title and a value.
 */
namespace DrabeLix.Core.Interfaces
{
    public interface IReadonlyListItem
    {
        string Title { get; }
        string Value { get; }
    }
}
