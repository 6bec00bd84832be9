/*
 * Holds one shared instance of each converter as a readonly public field: a DateTime-to-short-time
 * converter and three visibility converters from the MvvmCross Visibility plugin.
 */
namespace DrabeLix.Core.Converters
{
    #region using

    using Cirrious.MvvmCross.Plugins.Visibility;

    #endregion

    public class Converters
    {
        public Converters()
        {
        }

        public readonly DateTimeToTimeConverter DateTimeToTimeStr = new DateTimeToTimeConverter();

        public readonly MvxVisibilityConverter Visibility = new MvxVisibilityConverter();

        public readonly MvxVisibilityInvisibleConverter VisibilityInvisible = new MvxVisibilityInvisibleConverter();

        public readonly MvxInvertedVisibilityConverter InvertedVisibility = new MvxInvertedVisibilityConverter();
    }
}
