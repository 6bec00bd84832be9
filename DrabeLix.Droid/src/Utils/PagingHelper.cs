/*
 * Loads further pages when a bound list is scrolled to its very end. The constructor subscribes to
 * the list's scroll-state changes and stores the two callbacks. The handler calls
 * navigateNextHandler only when canNavigateNextHandler returns true.
 */
using System;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace DrabeLix.Droid.Utils
{
    /// <summary>
    /// Paging helper
    /// </summary>
    public class PagingHelper
    {
        private readonly Action _navigateNextHandler;
        private readonly Func<bool> _canNavigateNextHandler;

        #region Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="PagingHelper"/> class.
        /// </summary>
        /// <param name="listView">The list view.</param>
        /// <param name="navigateNextHandler">The navigate next handler.</param>
        /// <param name="canNavigateNextHandler">The can navigate next handler.</param>
        public PagingHelper(MvxBindableListView listView, Action navigateNextHandler, Func<bool> canNavigateNextHandler)
        {
            listView.ScrollStateChanged += ListViewScrollStateChanged;
            _navigateNextHandler = navigateNextHandler;
            _canNavigateNextHandler = canNavigateNextHandler;
        }

        #endregion


        #region Private methods
        private void ListViewScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            // The checks run only after scrolling has stopped, when the list has at least one
            // child and the adapter's last item is visible.
            if (e.ScrollState == ScrollState.Idle && e.View.GetChildAt(0) != null && e.View.LastVisiblePosition == e.View.Adapter.Count - 1)
            {
                // GetChildAt counts only visible children, so the index is relative. With
                // positions 10 to 14 visible, the last child is index 4.
                var lvLastChildView = e.View.GetChildAt(e.View.LastVisiblePosition - e.View.FirstVisiblePosition);
                // The last row's bottom must line up with the list's bottom, so a partly shown
                // last row does not trigger loading.
                if (lvLastChildView != null && e.View.Height - lvLastChildView.Height == lvLastChildView.Top &&
                    _canNavigateNextHandler != null && _navigateNextHandler != null && _canNavigateNextHandler.Invoke())
                {
                    var last = e.View.Adapter.Count - 1;
                    // Posting the selection of the current last item defers it until after this
                    // handler and the next-page call.
                    e.View.Post(() =>
                    {
                        e.View.SetSelection(last);
                    });

                    _navigateNextHandler.Invoke();
                }
            }
        }

        #endregion
    }
}
