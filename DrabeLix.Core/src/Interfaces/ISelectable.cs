/*
 * Marks an item that reports whether it can be selected.
 */
namespace DrabeLix.Core.Interfaces
{
    public interface ISelectable
    {
        bool CanSelect { get; }
    }
}
