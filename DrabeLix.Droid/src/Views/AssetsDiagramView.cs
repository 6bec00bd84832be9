/*
 * Screen that draws a location's area on a diagram image. OnResume asks the view model to
 * DataBind, and its DiagramLoaded event calls ShowDiagram. ShowDiagram decodes DiagramBytes and
 * hands the bitmap to DiagramHelper, reporting an error when decoding or drawing fails.
 */
namespace DrabeLix.Droid.Views
{
    using Android.App;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Cirrious.MvvmCross.ViewModels;

    using DrabeLix.Core.ViewModels;
    using DrabeLix.Droid.Controls;
    using DrabeLix.Droid.Utils;
    using DrabeLix.Droid.Utils.Design;


    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class AssetsDiagramView : BaseView<AssetsDiagramViewModel>
    {
        private ScaleImageView imageView;

        private ScaleImageView ImageView
        {
            get
            {
                return this.imageView ?? (this.imageView = this.FindViewById<ScaleImageView>(Resource.Id.iv_Location));
            }
        }

        protected override void OnViewModelSet()
        {
            this.SetContentView(Resource.Layout.AssetsDiagram);

            base.OnViewModelSet();

            var viewModel = this.ViewModel;
            viewModel.DiagramLoaded += this.ShowDiagram;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Drops the image bytes and the image view's load callback before the view itself
                // is disposed and uncached.
                this.ViewModel.DiagramBytes = null;
                this.ImageView.OnLoad = null;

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

        private void ShowDiagram()
        {
            var diagramData = this.ViewModel.DiagramBytes;
            var offset = 0;
            var length = this.ViewModel.DiagramBytes.Length;

            var options = new BitmapFactory.Options();
            // Decoded as mutable so the bitmap can be changed after decoding; the using block
            // disposes it once DrawDiagram returns.
            options.InMutable = true;
            using (var bmp = BitmapFactory.DecodeByteArray(diagramData, offset, length, options))
            {
                if (bmp != null && this.ViewModel?.LocationDiagram != null)
                {
                    if (!DiagramHelper.DrawDiagram(this.Resources, this.ImageView, bmp, this.ViewModel.LocationDiagram, this.ViewModel.LocationID, this.ViewModel.AssetsCount, this.ViewModel.PointDescription))
                    {
                        // Drawing failed for this location: the error is shown with a no-op
                        // callback and the screen stays open.
                        this.ViewModel.ReportError("Area for this location is not created on diagram.", () => { });
                    }
                }
                else
                {
                    // Bytes that BitmapFactory cannot decode give null here, as does a missing
                    // LocationDiagram; the screen closes after the error.
                    this.ViewModel.ReportError("Diagram is not valid", () => this.ViewModel.DoClose(true));
                }
            }
        }
    }
}
