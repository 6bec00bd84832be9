/*
 * Describes a view that can be flagged as close-requested and disposed through DisposeEx.
 */
namespace DrabeLix.Core.Interfaces
{
    public interface IDisposableView
    {
        bool CloseRequested { get; set; }

        void DisposeEx();
    }
}
