using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    /// <summary>
    /// A screen of the app bound to a view model of type TViewModel.
    /// </summary>
    public interface IBaseView<TViewModel>
        where TViewModel : BaseViewModel
    {
    }
}
