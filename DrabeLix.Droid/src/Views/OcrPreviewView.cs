/*
 * Camera screen that reads text with the Play Services text recognizer and returns a chosen value
 * to the view model. OnViewModelSet wraps the recognizer in RectDetector, which crops each frame
 * to a centred box, and builds a back-camera source at one frame per second. The camera starts
 * once the preview surface exists and the camera permission is held. Each detection batch is
 * filtered, stored in readedValues under Locker and shown on screen. The stop button stops the
 * camera and reports no value, the single value, or the user's pick from a dialog; cancelling the
 * dialog reports null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Gms.Vision;
using Android.Gms.Vision.Texts;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Utils;

namespace DrabeLix.Droid.Views
{
    [Activity(Label = "Ocr Reader", ScreenOrientation = ScreenOrientation.Portrait,
       ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenLayout | Android.Content.PM.ConfigChanges.KeyboardHidden, NoHistory = false)]
    public class OcrPreviewView : BaseView<OcrPreviewViewModel>, ISurfaceHolderCallback, Detector.IProcessor, Android.Content.IDialogInterfaceOnCancelListener
    {
        #region Fields

        /// <summary>
        /// Static lock that guards readedValues between the UI-thread posts from ReceiveDetections
        /// and the done and release paths.
        /// </summary>
        private static readonly object Locker = new object();
        private SurfaceView cameraView;
        private TextView txtOcrResult;
        private CameraSource cameraSource;
        private Button btnStopOcrProcessing;
        private const int RequestCammeraPermissionId = 1001;
        /// <summary>
        /// Holds the accepted strings of the latest non-empty detection batch; as a set it drops
        /// duplicates within a batch.
        /// </summary>
        private readonly HashSet<string> readedValues = new HashSet<string>();

        #endregion

        #region Static

        /// <summary>
        /// Detector that forwards everything to the wrapped TextRecognizer, except that Detect
        /// first crops the frame to a box of boxWidth by boxHeight pixels around the centre.
        /// </summary>
        private class RectDetector : Detector
        {
            private readonly TextRecognizer recognizer;
            private readonly int boxWidth, boxHeight;

            public RectDetector(TextRecognizer recognizer, int boxWidth, int boxHeight)
            {
                this.recognizer = recognizer;
                this.boxWidth = boxWidth;
                this.boxHeight = boxHeight;
            }

            public override bool IsOperational => recognizer.IsOperational;

            public override bool SetFocus(int id)
            {
                return recognizer.SetFocus(id);
            }

            public override void Release()
            {
                recognizer.Release();
                base.Release();
            }

            public override SparseArray Detect(Frame frame)
            {
                try
                {
                    // Cut out the frame to only show what is in the box
                    int frameWidth = frame.GetMetadata().Width;
                    int frameHeight = frame.GetMetadata().Height;

                    //flip width and height since rotation is 90*
                    int xTarget = frameWidth / 2 + boxHeight / 2;
                    int xStart = frameWidth / 2 - boxHeight / 2;
                    int yTarget = frameHeight / 2 + boxWidth / 2;
                    int yStart = frameHeight / 2 - boxWidth / 2;

                    //default image format is NV21
                    if (frame.GrayscaleImageData == null || frame.GrayscaleImageData.Capacity() == 0)
                    {
                        // Without pixel data there is nothing to crop, so the whole frame is
                        // recognised.
                        return recognizer.Detect(frame);
                    }
                    
                    byte[] imageData = new byte[frame.GrayscaleImageData.Capacity()];
                    
                    // The buffer is rewound so that Get copies from its start.
                    frame.GrayscaleImageData.Position(0);

                    frame.GrayscaleImageData.Get(imageData, 0, imageData.Length);

                    using (var yuvImage = new YuvImage(imageData, ImageFormatType.Nv21, frameWidth, frameHeight,
                        null))
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // put a cut out as jpeg to stream
                            yuvImage.CompressToJpeg(new Rect(xStart, yStart, xTarget, yTarget), 100, stream); //100% - good quality
                            
                            // The JPEG round trip turns the cropped NV21 region into bytes that
                            // BitmapFactory can decode.
                            var jpegData = stream.ToArray();

                            using (Bitmap bmp = BitmapFactory.DecodeByteArray(jpegData, 0, jpegData.Length))
                            {
                                // convert jpeg from stream to Frame and run ocr
                                var croppedFrame = new Frame.Builder().SetBitmap(bmp)
                                    .SetRotation(frame.GetMetadata().Rotation) // preserve a rotation state
                                    .Build();

                                return recognizer.Detect(croppedFrame);
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure while cropping falls back to recognising the uncropped frame.
                    return recognizer.Detect(frame);
                }
            }
        }

        #endregion

        #region Properties

        protected SurfaceView CameraView => cameraView ?? (cameraView = FindViewById<SurfaceView>(Resource.Id.cmrOcrPreview));

        protected TextView TxtOcrResult => txtOcrResult ?? (txtOcrResult = FindViewById<TextView>(Resource.Id.txtOcrResult));

        protected Button BtnStopOcrProcessing => btnStopOcrProcessing ?? (btnStopOcrProcessing = FindViewById<Button>(Resource.Id.btnStopOcrProcessing));

        #endregion
        
        #region Overrides

        public override void OnBackPressed()
        {
            ViewModel.ReleaseHandlers();
            base.OnBackPressed();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The camera starts only when the first result is granted; on denial nothing starts
            // and the preview stays empty.
            if (requestCode == RequestCammeraPermissionId && grantResults != null && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                cameraSource.Start(CameraView.Holder);
            }
        }

        #endregion

        #region Methods

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ocr_preview_view);

            base.OnViewModelSet();

            //Create the TextRecognizer
            var textRecognizer = new TextRecognizer.Builder(ApplicationContext).Build();

            // When the recognizer is not ready, the error is reported and the method returns
            // before cameraSource is built or the surface callback is added, so the camera never
            // starts.
            if (!textRecognizer.IsOperational)
            {
                ViewModel.ReportError("OCR dependencies are not yet avaliable. Please try later.");
                textRecognizer.Release();
                return;
            }

            Point size = new Point();
            WindowManager.DefaultDisplay.GetSize(size);
            
            // The box spans the full screen width and a height of 100 dp converted to pixels.
            var rectDetector = new RectDetector(textRecognizer, size.X, UIHelper.DpToPx(ApplicationContext, 100));
            
            //Create the mCameraSource using the TextRecognizer
            cameraSource = new CameraSource.Builder(ApplicationContext, rectDetector)
                .SetFacing(CameraFacing.Back) //camera is back facing
                .SetRequestedPreviewSize(1280, 1024) //width-height should be inverted under rotation 90* (portrait)
                .SetRequestedFps(1.0f) //1 frame per sec
                .SetAutoFocusEnabled(true) //with auto-focus
                .Build();

            // Surface callbacks and detector results both come back to this class: SurfaceCreated
            // starts the camera, and ReceiveDetections and Release receive the processor output.
            CameraView.Holder.AddCallback(this);
            rectDetector.SetProcessor(this);
        }

        protected override void OnResume()
        {
            BtnStopOcrProcessing.Click += BtnStopOcrProcessingOnClick;
            base.OnResume();
        }

        protected override void OnPause()
        {
            BtnStopOcrProcessing.Click -= BtnStopOcrProcessingOnClick;
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            // cameraSource is null when the recognizer was not operational.
            cameraSource?.Release();
            base.OnDestroy();
        }

        private void DoDoneCommand()
        {
            try
            {
                // The camera is stopped first so no new frames reach the detector while the values
                // are read.
                cameraSource.Stop();

                List<string> values;

                lock (Locker)
                {
                    // Snapshot taken under the lock, with blank strings removed and the rest
                    // sorted, so the dialog lists values in order.
                    values = readedValues.Where(val => !string.IsNullOrWhiteSpace(val)).OrderBy(val => val).ToList();
                }

                string value = null;

                // No values reports null, one value is reported straight away, and two or more
                // open a choice dialog.
                if (values.Count == 0)
                {
                    ViewModel.OnTagReadDone(value);
                }
                else if (values.Count == 1)
                {
                    ViewModel.OnTagReadDone(values[0]);
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        using (var builder = new AlertDialog.Builder(this))
                        {
                            builder.SetCancelable(true);
                            builder.SetOnCancelListener(this);

                            builder.SetTitle("Please Select Correct Value");
                            // -1 preselects nothing, and the tapped index is range-checked before
                            // its string is reported.
                            builder.SetSingleChoiceItems(values.ToArray(), -1, (s, e) =>
                            {
                                var selectedItem = e.Which;

                                if (selectedItem > -1 && selectedItem < values.Count)
                                {
                                    var selectedValue = values[selectedItem];
                                    ViewModel.OnTagReadDone(selectedValue);
                                }

                            });
                            builder.Show();
                        }
                    });
                }
            }
            catch
            {}
        }

        private void ReleaseResourcess()
        {
            lock (Locker)
            {
                readedValues.Clear();
            }
        }

        #endregion

        #region Events

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
            return;
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            if (ContextCompat.CheckSelfPermission(ApplicationContext, Manifest.Permission.Camera) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new string[] { Manifest.Permission.Camera }, RequestCammeraPermissionId);
                return;
            }

            cameraSource.Start(CameraView.Holder);
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            // The set is cleared before the camera stops, so values from the lost surface are not
            // offered later.
            ReleaseResourcess();
            cameraSource.Stop();
        }

        /// <summary>
        /// Called by the detector for each frame. The work is posted to the text view's thread,
        /// where the set is rebuilt from this batch alone.
        /// </summary>
        public void ReceiveDetections(Detections detections)
        {
            SparseArray items = detections.DetectedItems;

            if (items.Size() != 0)
            {
                TxtOcrResult.Post(() =>
                {
                    lock (Locker)
                    {
                        readedValues.Clear();
                    }

                    bool needsClear = false;

                    StringBuilder strBuilder = new StringBuilder();

                    for (int i = 0; i < items.Size(); i++)
                    {
                        var value = (items.ValueAt(i) as TextBlock).Value;

                        // Spaces are removed, and a value is kept only if it has nothing but
                        // letters, digits, underscores or hyphens; it is then upper-cased and must
                        // be at least 4 characters long. So "ab 12-x" becomes "AB12-X" and is
                        // kept, "a-1" is too short, and "AB/12" fails the pattern.
                        value = value.Replace(" ", string.Empty);

                        if (Regex.IsMatch(value, @"^[\w-]+$"))
                        {
                            value = Regex.Replace(value, @"\s+", string.Empty).ToUpper();

                            if (value.Length < 4)
                            {
                                continue;
                            }

                            if (needsClear)
                            {
                                needsClear = false;
                                lock (Locker)
                                {
                                    readedValues.Clear();
                                }
                            }

                            lock (Locker)
                            {
                                readedValues.Add(value);
                            }
                            strBuilder.Append(value);
                            strBuilder.Append("\n");
                        }
                    }

                    TxtOcrResult.Text = strBuilder.ToString();
                });
            }
            else
            {
                // An empty batch blanks the text but leaves the set alone, so the stop button
                // still sees the last values read.
                TxtOcrResult.Post(() =>
                {
                    TxtOcrResult.Text = " ";
                });
            }
        }

        /// <summary>
        /// Processor callback from the detector; clears the stored values.
        /// </summary>
        public void Release()
        {
            ReleaseResourcess();
        }

        /// <summary>
        /// Cancelling the choice dialog reports no value.
        /// </summary>
        public void OnCancel(IDialogInterface dialog)
        {
            ViewModel.OnTagReadDone(null);
        }

        private void BtnStopOcrProcessingOnClick(object sender, EventArgs e)
        {
            DoDoneCommand();
        }

        #endregion
    }
}
