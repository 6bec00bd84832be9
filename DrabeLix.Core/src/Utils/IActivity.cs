/*
 * Abstracts a platform screen: its view model type and instance, back navigation with an animation
 * flag, running code on the UI thread, and flags for going back to root and going back on a swipe.
 */
using System;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Utils
{
    public interface IActivity
    {
        Type ViewModelType { get; }

        BaseViewModel GetViewModel();

        void DoBack(bool animated);

        void RunOnUIThread(Action handler);

        bool ShouldBackToRootOnBackAction { get; }

        bool BackOnSwipe { get; }
    }
}
