/*
 * Sizes a menu button from the screen width and chooses the logo image: a per-customer PNG in the
 * app's personal folder when that file exists, otherwise the bundled logo.
 */
using System;
using System.IO;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using DrabeLix.Client;
using Path = System.IO.Path;
using Uri = Android.Net.Uri;

namespace DrabeLix.Droid.Utils.Design
{
    /// <summary>
    /// Main helper
    /// </summary>
    public static class MainHelper
    {
        /// <summary>
        /// Resizes the menu button.
        /// </summary>
        /// <param name="windowManager">The window manager.</param>
        /// <param name="view">The view.</param>
        public static void ResizeMenuButton(IWindowManager windowManager, View view)
        {
            int imageMargin = 40;
            Display display = windowManager.DefaultDisplay;
            var size = new Point();
            display.GetSize(size);

            // Example: a display 1080 pixels wide gives 540 - 40 = 500 as the height. Only the
            // height is changed.
            int width = size.X/2 - imageMargin;
            view.LayoutParameters.Height = width;
        }

        /// <summary>
        /// Sets the logo.
        /// </summary>
        /// <param name="view">The view.</param>
        public static void SetLogo(ImageView view)
        {
            // The file name is the current user's Customer value in lower case, followed by
            // ".png".
            var customerImagePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), string.Format("{0}.png", AppServiceInfo.Instance.User.Customer.ToLower()));
            if (File.Exists(customerImagePath))
            {
                // ImageView ignores a URI equal to the one it already shows. Switching to a
                // different URI first makes it read the file again.
                view.SetImageURI(Uri.Parse(string.Empty));
                view.SetImageURI(Uri.Parse(customerImagePath));
            }
            else
            {
                view.SetImageResource(Resource.Drawable.logo_cynenia1128);
            }
        }
    }
}
