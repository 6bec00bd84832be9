/*
 * Launches the Android camera or image picker from the current top activity and reports the
 * resulting image path through CameraResultHandler. Each open call hooks OnActivityResult into the
 * activity when it implements ICameraView, then starts the intent with a request code that
 * OnActivityResult uses to tell camera results from gallery results. Camera captures are written
 * to a new GUID-named jpg in a DrabeLix folder under the public Pictures directory, which is
 * created at construction. Gallery picks are turned from a content URI into a file path through
 * the content resolver.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Provider;
using Cirrious.MvvmCross;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Droid.Interfaces;
using Java.IO;
using File = Java.IO.File;
using Uri = Android.Net.Uri;
using Environment = Android.OS.Environment;

namespace DrabeLix.Plugins.Camera.Droid
{
    public class Camera : ICameraController,
        IMvxServiceConsumer<IMvxAndroidGlobals>,
        IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        private File file;
        private File dir;
        private ICameraView cameraView;

        public Camera()
        {
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());
            CreateDirectoryForPictures();
        }

        public string FilePath
        {
            get { return file.Path; }
        }

        public string FileName
        {
            get { return Path.GetFileName(file.Name); }
        }

        /// <summary>
        /// Arguments are the image path, whether the result is usable (Ok, and for gallery also a
        /// non-empty path), and true when it came from the gallery.
        /// </summary>
        public Action<string, bool, bool> CameraResultHandler { get; set; }
        public Action CameraOpening { get; set; }
        public Action CameraClosed { get; set; }

        public const int CameraRequestCode = 1241;
        public const int GaleryRequestCode = 1242;

        public void OpenCamera(object view)
        {
            var intent = new Intent(MediaStore.ActionImageCapture);

            // Each call makes a new file name, so FilePath and FileName follow the latest capture.
            file = new File(dir, string.Format("{0}.jpg", Guid.NewGuid()));
            intent.PutExtra(MediaStore.ExtraOutput, (IParcelable)Uri.FromFile(file));

            var activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;
            // The result is reported only if the activity implements ICameraView; otherwise the
            // intent still starts but no handler is invoked.
            cameraView = activity as ICameraView;
            if (cameraView != null)
            {
                cameraView.OnActivityResultHandler = OnActivityResult;
            }

            activity.StartActivityForResult(intent, CameraRequestCode);
        }

        public void OpenGalery(object view)
        {
            var intent = new Intent(Intent.ActionPick, MediaStore.Images.Media.ExternalContentUri);
            intent.SetType("image/*");

            var activity = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;
            cameraView = activity as ICameraView;
            if (cameraView != null)
            {
                cameraView.OnActivityResultHandler = OnActivityResult;
            }

            activity.StartActivityForResult(intent, GaleryRequestCode);
        }

        protected void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // A result that is neither Canceled nor Ok still reaches the handler, with the success
            // flag false.
            if (requestCode == CameraRequestCode && resultCode != Result.Canceled)
            {
                if (CameraResultHandler != null)
                    CameraResultHandler(FilePath, resultCode == Result.Ok, false);
            }

            if (requestCode == GaleryRequestCode && resultCode != Result.Canceled)
            {
                var path =  GetRealPathFromURI(data.Data);

                if (CameraResultHandler != null)
                    CameraResultHandler(path, resultCode == Result.Ok && !string.IsNullOrEmpty(path), true);
            }

            // The handler is cleared after any result, so later results of that activity are not
            // routed here.
            if (cameraView != null)
            {
                cameraView.OnActivityResultHandler = null;
            }
        }

        private string GetRealPathFromURI(Uri contentURI)
        {
            var projection = new string[] { MediaStore.MediaColumns.Data };
            var loader = this.GetService<IMvxAndroidCurrentTopActivity>().Activity;
            // Queries all columns and then finds the data column by name; null is returned if
            // there is no row or no such column.
            var cursor = loader.ContentResolver.Query(contentURI, null, null, null, null);

            try
            {
                if (!cursor.MoveToFirst())
                    return null;

                int column_index = cursor.GetColumnIndex(projection[0]);
                if (column_index < 0)
                    return null;
                var result = cursor.GetString(column_index);
                return result;
            }
            finally
            {
                // The cursor is closed on every return path, including the early nulls.
                cursor.Close();
            }
        }

        private void CreateDirectoryForPictures()
        {
            dir = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "DrabeLix");
            if (!dir.Exists())
            {
                dir.Mkdirs();
            }
        }
    }
}
