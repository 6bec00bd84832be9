/*
 * Previews one attachment image, turned upright from its EXIF orientation, and lets the user
 * attach it to an asset. OnViewModelSet loads the layout, subscribes to view-model property
 * changes that show or hide the attach and delete buttons, hooks the attach button and draws the
 * image. Attaching queues the upload on the thread pool and closes the screen at once; completion
 * is reported to ViewModel.UploadCompleted. After OnStop the image is swapped for a drawable, and
 * any later resume closes the screen. The rotated bitmap is recycled in OnDestroy.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Util;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.Providers.Attachment;
using DrabeLix.Core.Utils;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait,
              Label = "Asset Pictures",
	          NoHistory = false,
	          ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenLayout)]
	public class AttachmentsView : BaseView<AttachmentsViewModel>
	{
		#region Private Fields

		private ImageButton btnAttach;
		private ImageButton btnDelete;

		/// <summary>
		/// Holds the bitmap on screen so OnDestroy can recycle it.
		/// </summary>
		private Bitmap rotatedBitmap;

		/// <summary>
		/// Set in OnStop and read in OnResume. It is never reset, so after one stop every resume
		/// closes the screen.
		/// </summary>
		private bool wasStoped;

		#endregion

		#region Private Properties

		protected ImageButton BtnAttach
		{
			get { return btnAttach ?? (btnAttach = FindViewById<ImageButton>(Resource.Id.btnAttach)); }
		}

		protected ImageButton BtnDelete
		{
			get { return btnDelete ?? (btnDelete = FindViewById<ImageButton>(Resource.Id.btnDelete)); }
		}

		#endregion

		#region Protected Methods

		protected override void OnResume()
		{
			base.OnResume();

			// The image was replaced in OnStop, so returning closes the screen instead of showing
			// the placeholder.
			if (wasStoped)
			{
				ViewModel.DoClose(true);
			}
		}

		protected override void OnStop()
		{
			wasStoped = true;

			var imageView = FindViewById<ImageView>(Resource.Id.imageAttachment);
			// Swaps the displayed image for a drawable, so the view stops drawing rotatedBitmap
			// before it is recycled.
			imageView.SetImageResource(Resource.Drawable.car_icon);

			base.OnStop();
		}

		protected override void OnDestroy()
		{
			try
			{
				// The bitmap is recycled and the field nulled. Any exception is swallowed so
				// base.OnDestroy still runs.
				if (rotatedBitmap != null)
				{
					rotatedBitmap.Recycle();
					rotatedBitmap = null;
				}
				System.GC.Collect();
			}
			catch { }

			base.OnDestroy();
		}

		protected override void OnViewModelSet()
		{
			SetContentView(Resource.Layout.AttachmentPreview);

			base.OnViewModelSet();

			ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
			BtnAttach.Click += BtnAttachOnClick;

			ShowImage();
		}

		private void BtnAttachOnClick(object sender, EventArgs e)
		{
			var imagePath = ViewModel.CurrentAttachment.Image;
			var assetName = ViewModel.AssetName;
			var assetId = ViewModel.CurrentAssetId;
			var attachmentName = ViewModel.AttachmentName;

			// Path, names and id are captured before queuing. AssetGuidId, IsNew and
			// ImageFromGalery are read from ViewModel when the work item runs. Gallery images keep
			// their original file, because RemoveOriginalFile is the inverse of ImageFromGalery.
			ThreadPool.QueueUserWorkItem(o => AttachImage(imagePath, assetName, assetId, ViewModel.AssetGuidId, ViewModel.IsNew, attachmentName, !ViewModel.ImageFromGalery));
			ViewModel.DoClose(true);
		}

		private void AttachImage(string image, string assetName, int assetId, Guid assetGuidId, bool isNew, string attachmentName, bool removeOriginalFile)
		{
			var attachmentProvider = new AttachmentProvider();
			attachmentProvider.AttachImage(new AttachmentParameters
			{
				AssetId = assetId,
				AssetName = assetName,
                AssetGuidId = assetGuidId,
				IsNew = isNew,
				CompletedHandler = ViewModel.UploadCompleted,
				FilePath = image,
				AttachmentName = attachmentName,
				RemoveOriginalFile = removeOriginalFile
			});
		}

		private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Property names are matched as strings; other properties are ignored.
			if (e.PropertyName == "CanAttachImage")
			{
				BtnAttach.Visibility = ViewModel.CanAttachImage ? ViewStates.Visible : ViewStates.Gone;
			}
			else if (e.PropertyName == "CanDeleteImage")
			{
				BtnDelete.Visibility = ViewModel.CanDeleteImage ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		private void ShowImage()
		{
			try
			{
				//find the image and set it on the image view
				var imageView = FindViewById<ImageView>(Resource.Id.imageAttachment);

				//'rotate' the image due to some odd behavior where
				//it will load images on a side based on how the
				//devices camera is situated
				var oldexif = new ExifInterface(ViewModel.CurrentAttachment.Image);
				// An image with no Orientation tag falls back to 1, which leaves the matrix as
				// identity.
				var orientation = oldexif.GetAttributeInt("Orientation", 1);

				var matrix = new Matrix();
				// EXIF codes: 6 turns 90°, 3 turns 180° and 8 turns 270° clockwise. Other values,
				// such as the mirrored ones, are drawn unrotated.
				switch (orientation)
				{
					case 6:
						matrix.PostRotate(90);
						break;
					case 3:
						matrix.PostRotate(180);
						break;
					case 8:
						matrix.PostRotate(270);
						break;
				}

				using (var imgBmp = BitmapFactory.DecodeFile(ViewModel.CurrentAttachment.Image))
				{
					// With code 6, a 4000×3000 decode becomes 3000×4000. Filtering is on, and the
					// decoded source is disposed when the using block ends.
					rotatedBitmap = Bitmap.CreateBitmap(imgBmp, 0, 0, imgBmp.Width, imgBmp.Height, matrix, true);
					imageView.SetImageBitmap(rotatedBitmap);
				}

				imageView.SetScaleType(ImageView.ScaleType.FitXy);
				imageView.SetBackgroundColor(Color.Black);
			}
			catch (Exception ex)
			{
				// On any failure the error is logged and the image view keeps its layout default.
				Log.Error("DrabeLix", ex.ToString());
			}
		}

		#endregion
	}
}
