/*
 * Turns an image button into a toggle for a search bar. The bar starts hidden; one click fades it
 * in, the next fades it out, and each click sends an analytics event. When useReader is set,
 * readers are initialised on show and disposed on hide, so their lifetime follows the bar's
 * visibility.
 */
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.ViewModels;
using Application = Android.App.Application;

namespace DrabeLix.Droid.Utils.Design
{
    /// <summary>
    /// Toolbar helper
    /// </summary>
    public static class ToolbarHelper
    {
        /// <summary>
        /// Setups the search bar behaviour.
        /// </summary>
        /// <param name="showSearchBarButton">The show search bar button.</param>
        /// <param name="searchBar">The search bar.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="useReader">if set to <c>true</c> [use reader].</param>
        public static void SetupSearchBarBehaviour(this ImageButton showSearchBarButton, LinearLayout searchBar, BaseViewModel viewModel, bool useReader = false)
        {
            // Starting as Gone makes the first click take the show branch.
            searchBar.Visibility = ViewStates.Gone;
            showSearchBarButton.Click += (s, e) =>
            {
                if (searchBar.Visibility == ViewStates.Gone)
                {
                    if (useReader)
                    {
                        viewModel.InitializeReaders(true, true, true, false, null, null, null, false, true);
                    }

                    viewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.ShowSearchBar);
                    searchBar.Visibility = ViewStates.Visible;
                    // Alpha is set to 0 before the animation, so the bar fades in from transparent
                    // and does not appear at full opacity at once.
                    searchBar.Alpha = 0;
                    searchBar.Animate().Alpha(1);
                }
                else
                {
                    if (useReader)
                    {
                        viewModel.DisposeReaders(true, true);
                    }

                    viewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.HideSearchBar);
                    var hideSearchText = searchBar.FindViewById<EditText>(Resource.Id.searchText);
                    var inputMethodManager = (InputMethodManager) Application.Context.GetSystemService(Application.InputMethodService);
                    // The keyboard is dismissed through the search field's window token, so this
                    // step is skipped when the bar has no searchText field.
                    if (hideSearchText != null)
                    {
                        inputMethodManager.HideSoftInputFromWindow(hideSearchText.WindowToken, HideSoftInputFlags.NotAlways);
                    }

                    // Visibility becomes Gone only in the end action. The bar stays in the layout
                    // while it fades, and a click during the fade still sees it as visible.
                    searchBar.Animate().Alpha(0).WithEndAction(new Java.Lang.Runnable(() =>
                    {
                        searchBar.Visibility = ViewStates.Gone;
                    }));
                }
            };
        }
    }
}
