/*
 * Drawer layout that acts as its own drawer listener and wires up the navigation list found among
 * its inflated children. OnFinishInflate locates the menu list, sizes it to 90% of the screen
 * width and closes the drawer after an item click. Opening or closing the drawer clears the list's
 * checked item and notifies the hosting activity's view model. Opening also hides the soft
 * keyboard and the upper menu section. OnTouchEvent depends on drawerListView, which
 * OnFinishInflate sets.
 */
using System;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Droid.Views;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrawerLayout = Android.Support.V4.Widget.DrawerLayout;

namespace DrabeLix.Droid.Controls
{
    [Android.Runtime.Register("drabelix.droid.controls.CustomDrawerLayout")]
    public class CustomDrawerLayout : DrawerLayout, DrawerLayout.IDrawerListener
    {
        private MvxBindableListView drawerListView;

        public CustomDrawerLayout(Context context) : base(context)
        {
            // Every constructor registers this instance as the drawer listener, so open and close
            // events reach the handlers below.
            AddListener();
        }

        public CustomDrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            AddListener();
        }

        public CustomDrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            AddListener();
        }

        protected CustomDrawerLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            AddListener();
        }

        #region IDrawerListener

        public void OnDrawerClosed(View drawerView)
        {
            OnDrawerClosed();
        }

        public void OnDrawerOpened(View drawerView)
        {
            OnDrawerOpened();
        }

        /// <summary>
        /// Slide and state changes need no handling; these members exist to satisfy the listener
        /// interface.
        /// </summary>
        public void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public void OnDrawerStateChanged(int newState)
        {
        }

        #endregion

        public override bool OnTouchEvent(MotionEvent e)
        {
            // The base class processes the event first, and its result is discarded.
            base.OnTouchEvent(e);
            // Touches in the leftmost 30 pixels and all non-Down events are reported as consumed.
            // A Down further right is consumed only while the drawer is open or visible. Example:
            // a Down at x=200 with the drawer closed returns false, so the rest of that gesture is
            // not delivered to this view.
            if (e.GetX() <= 30f || e.Action != MotionEventActions.Down)
            {
                return true;
            }

            return IsDrawerOpen(drawerListView) || IsDrawerVisible(drawerListView);
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            // The as cast leaves drawerListView null when the view is missing or is not an
            // MvxBindableListView; in that case no sizing or click handling is set up.
            drawerListView = FindViewById<ListView>(Resource.Id.menu_listView) as MvxBindableListView;
            if (drawerListView != null)
            {
                // Example: on a screen 1080 pixels wide, the list becomes 972 pixels wide.
                drawerListView.LayoutParameters.Width = (int)(Context.Resources.DisplayMetrics.WidthPixels * 0.9f);
                drawerListView.PostItemClick += (s, e) =>
                {
                    ListViewUnselectItem();
                    CloseDrawers();
                };
            }
        }

        private void AddListener()
        {
            SetDrawerListener(this);
        }

        /// <summary>
        /// The view model is notified only when the context implements IActivity and supplies a
        /// view model.
        /// </summary>
        private void OnDrawerClosed()
        {
            ListViewUnselectItem();
            if (Context is IActivity activity)
            {
                BaseViewModel mainViewModel = activity.GetViewModel();
                if (mainViewModel != null)
                {
                    mainViewModel.SwipePanelClosed();
                }
            }
        }
        private void OnDrawerOpened()
        {
            ListViewUnselectItem();
            HideKeyboard();
            if (Context is IActivity activity)
            {
                BaseViewModel mainViewModel = activity.GetViewModel();
                if (mainViewModel != null)
                {   
                    mainViewModel.UpdateDrawerState();
                }
            }
        }

        /// <summary>
        /// Clears the checked item and requests a new layout, so the highlight disappears.
        /// </summary>
        private void ListViewUnselectItem()
        {
            if (drawerListView != null)
            {
                drawerListView.ClearChoices();
                drawerListView.RequestLayout();
            }
        }

        private void HideKeyboard()
        {
            // FocusedChild is the direct child that holds focus; its window token is what the
            // input method manager needs to hide the keyboard.
            var currentFocus = FocusedChild;
            if (currentFocus != null)
            {
                var inputManager = (Android.Views.InputMethods.InputMethodManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(currentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }

            // Hidden on every open, whether or not the keyboard was showing.
            var menu_upper = FindViewById<LinearLayout>(Resource.Id.menu_upper);
            if (menu_upper != null)
            {
                menu_upper.Visibility = ViewStates.Gone;
            }
        }
    }
}
