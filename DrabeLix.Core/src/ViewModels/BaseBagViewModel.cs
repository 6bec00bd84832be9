/*
 * Gives each derived view model a navigation bag of its own type, fetched from the IoC container
 * at creation.
 */
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.IoC;

namespace DrabeLix.Core.ViewModels
{
    public abstract class BaseBagViewModel<TViewModelBag> : BaseViewModel where TViewModelBag: class, IViewModelBag
    {
        protected readonly TViewModelBag Bag = MvxSimpleIoCContainer.Current.TryResolveBagInstance<TViewModelBag>();
    }
}
