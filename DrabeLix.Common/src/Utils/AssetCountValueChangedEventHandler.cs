/*
 * Declares a parameterless void delegate for asset count change notifications.
 */
namespace DrabeLix.Common.Utils
{
    public delegate void AssetCountValueChangedEventHandler();
}
