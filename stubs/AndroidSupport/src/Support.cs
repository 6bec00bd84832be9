// Stand-in for the Android support library (Android.Support.V4): the drawer layout (a side
// drawer that opens and closes, telling its listeners), NotificationCompat.Builder, and the
// compat helpers for permissions and resources, as the app calls them.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    [Android.Runtime.Register("android/support/v4/widget/DrawerLayout")]
    public class DrawerLayout : ViewGroup
    {
        private readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        private readonly HashSet<View> open = new HashSet<View>();

        public DrawerLayout(Context context)
            : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        protected DrawerLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public void SetDrawerListener(IDrawerListener listener)
        {
            // Drops every listener, even those from AddDrawerListener; the support library's
            // setDrawerListener replaces only the one it set.
            listeners.Clear();
            listeners.Add(listener);
        }

        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);

        public bool IsDrawerOpen(View drawer) => drawer != null && open.Contains(drawer);

        /// <summary>
        /// The support library also counts a drawer that is partly shown while sliding.
        /// </summary>
        public bool IsDrawerVisible(View drawer) => IsDrawerOpen(drawer);

        public void OpenDrawer(View drawer)
        {
            if (drawer != null && open.Add(drawer))
            {
                // Called at once, with no animation; OnDrawerSlide and OnDrawerStateChanged never
                // fire, unlike in the support library.
                listeners.ForEach(l => l.OnDrawerOpened(drawer));
            }
        }

        public void CloseDrawer(View drawer)
        {
            if (drawer != null && open.Remove(drawer))
            {
                listeners.ForEach(l => l.OnDrawerClosed(drawer));
            }
        }

        /// <summary>The drawer at that edge: the layout's last child (the first is the content).</summary>
        public void OpenDrawer(int gravity) => OpenDrawer(ChildCount > 1 ? GetChildAt(ChildCount - 1) : null);

        /// <summary>
        /// Gravity is ignored: the last child is used, and with fewer than two children nothing
        /// happens, where the support library throws.
        /// </summary>
        public void CloseDrawer(int gravity) => CloseDrawer(ChildCount > 1 ? GetChildAt(ChildCount - 1) : null);

        public void CloseDrawers()
        {
            foreach (var drawer in new List<View>(open))
            {
                CloseDrawer(drawer);
            }
        }

        public interface IDrawerListener : Android.Runtime.IJavaObject
        {
            void OnDrawerClosed(View drawerView);

            void OnDrawerOpened(View drawerView);

            void OnDrawerSlide(View drawerView, float slideOffset);

            void OnDrawerStateChanged(int newState);
        }
    }
}

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder(Context context, string channelId)
            {
            }

            public Builder SetContentTitle(string title)
            {
                notification.ContentTitle = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.ContentText = text;
                return this;
            }

            /// <summary>
            /// These setters ignore their arguments; only the title and text reach the built
            /// notification.
            /// </summary>
            public Builder SetTicker(string tickerText) => this;

            public Builder SetSmallIcon(int icon) => this;

            public Builder SetProgress(int max, int progress, bool indeterminate) => this;

            public Builder SetAutoCancel(bool autoCancel) => this;

            public Builder SetContentIntent(PendingIntent intent) => this;

            public Builder SetPriority(int priority) => this;

            public Builder SetOngoing(bool ongoing) => this;

            public Notification Build() => notification;
        }
    }

    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
            => activity.RequestPermissions(permissions, requestCode);

        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
            => activity.ShouldShowRequestPermissionRationale(permission);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>Every permission the app asks for is granted on this device.</summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;

        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }
}

namespace Android.Support.V4.Content.Res
{
    public static class ResourcesCompat
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id);

        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor(id);
    }
}
