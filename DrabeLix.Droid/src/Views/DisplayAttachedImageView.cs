/*
 * Shows an image attached to a view model. The layout is set when the view model arrives, each
 * resume asks it to bind data, and its ImageLoaded event decodes the bytes into the scalable image
 * view. An image that cannot be decoded is reported as an error whose action closes the view.
 */
namespace DrabeLix.Droid.Views
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Views;

    using DrabeLix.Core.ViewModels;
    using DrabeLix.Droid.Controls;

    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class DisplayAttachedImageView : BaseView<DisplayAttachedImageViewModel>
    {
        private ScaleImageView imageView;

        /// <summary>
        /// Looked up once and cached; Dispose clears the cache.
        /// </summary>
        private ScaleImageView ImageView => this.imageView ?? (this.imageView = this.FindViewById<ScaleImageView>(Resource.Id.imageView));

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.DisplayAttachedImageView);
            base.OnViewModelSet();

            this.ViewModel.ImageLoaded += this.ShowImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ViewModel.ImageBytes = null;

                this.ImageView.Dispose();
                this.imageView = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnResume()
        {
            base.OnResume();
            this.ViewModel.DataBind();
        }

        private void ShowImage()
        {
            // DecodeByteArray returns null for data it cannot decode, which leads to the error
            // branch. The using block disposes the managed bitmap wrapper after the bitmap is
            // handed to the view.
            using (var bitmap = BitmapFactory.DecodeByteArray(this.ViewModel.ImageBytes, 0, this.ViewModel.ImageBytes.Length))
            {
                if (bitmap != null)
                {
                    this.ImageView.SetImageBitmap(bitmap);
                }
                else
                {
                    this.ViewModel.ReportError("Image is not valid", () => this.ViewModel.DoClose(true));
                }
            }
        }
    }
}
