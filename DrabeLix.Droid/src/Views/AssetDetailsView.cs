/*
 * Shows an asset's details and turns reader distance into sound and a growing bar. On resume the
 * view model's readers start, and its tag-read start and stop callbacks are pointed at Start and
 * Stop; on pause both callbacks are cleared before the readers are disposed. Start opens a fresh
 * AudioTrack and a background thread that loops while a shared flag is set. Each pass reads
 * ViewModel.Distance and writes a short tone plus silence, so the beeps come faster as distance
 * rises. Distance changes also animate the progress text's height, and OnDestroy ends the thread
 * before releasing the track.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.Media;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.ViewModels;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Android.Graphics;
using DrabeLix.Common;
using DrabeLix.Common.Log;
using DrabeLix.Droid.Utils;
using Android.Views.Animations;
using System.Threading;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout | ConfigChanges.KeyboardHidden)]
    public class AssetDetailsView : BaseView<AssetDetailsViewModel>, AdapterView.IOnItemLongClickListener
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetDetailsView));

        private ImageView imgProgressBg;
        private TextView txtProgress;
        private MvxBindableListView assetList;
        private AudioTrack audioTrack;
        private Thread beepThread;
        private bool beepGeneratorThreadIsRun;

        /// <summary>
        /// Views are looked up on first use and cached, so each lookup needs SetContentView from
        /// OnViewModelSet to have run first.
        /// </summary>
        private ImageView ImgProgressBg => imgProgressBg ?? (imgProgressBg = FindViewById(Resource.Id.imgProgressBg) as ImageView);

        private TextView TxtProgress => txtProgress ?? (txtProgress = FindViewById(Resource.Id.txtProgress) as TextView);

        private MvxBindableListView AssetList => assetList ?? (assetList = FindViewById<MvxBindableListView>(Resource.Id.associationDetailsList));

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            base.OnOptionsItemSelected(item);

            if (item.ItemId == Resource.Id.action_camera_scan)
            {
                ViewModel.OpenCamera();
            }

            // Returns true for every item, so the menu event counts as handled whichever item was
            // picked.
            return true;
        }

        /// <summary>
        /// Any long press, at any position, runs the edit command; returning true consumes the long
        /// press so no normal click follows it.
        /// </summary>
        public bool OnItemLongClick(AdapterView parent, View view, int position, long id)
        {
            ViewModel.DoEditAssetCommand();
            return true;
        }

        protected override void OnResume()
        {
            ViewModel.InitializeReaders(true, true, true);
            ViewModel.OnTagsReadStartedAction = OnTagsReadStartedAction;
            ViewModel.OnTagsReadStopedAction = OnTagsReadStopedAction;
            base.OnResume();
        }

        protected override void OnPause()
        {
            ViewModel.DisposeReaders(true, true);
            ViewModel.OnTagsReadStartedAction = null;
            ViewModel.OnTagsReadStopedAction = null;
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            // Stop clears the loop flag so the generator thread can leave its loop, Join waits for
            // it, and only then is the track released.
            Stop();
            beepThread?.Join();
            audioTrack?.Release();
            base.OnDestroy();
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.asset_details_view);
            base.OnViewModelSet();
            ViewModel.PropertyChanged += ViewModelPropertyChanged;
            AssetList.OnItemLongClickListener = this;
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Distance))
            {
                Log.Debug($"power:{ViewModel.Distance}");

                // Scales the background image's height by Distance: for example, an image 400 px
                // tall at distance 0.25 gives 100 px, which is passed to ResizeAnimation over 100
                // ms.
                var procentOfProgrssBar = ImgProgressBg.Height * ViewModel.Distance;

                TxtProgress.StartAnimation(new ResizeAnimation(TxtProgress, (int)(procentOfProgrssBar))
                {
                    Duration = 100,
                    Interpolator = new LinearInterpolator()
                });

                AssetList.SetBackgroundColor(Color.ParseColor("#C0C0C0"));
            }
            else if (e.PropertyName == nameof(ViewModel.ReadingStarted))
            {
                // When reading starts or stops, the progress text is reset to zero height,
                // anchored bottom-centre, and keeps its width.
                var paramss = new FrameLayout.LayoutParams(this.TxtProgress.LayoutParameters.Width, 0)
                {
                    Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal
                };

                TxtProgress.LayoutParameters = paramss;

                AssetList.SetBackgroundColor(ViewModel.ReadingStarted ? Color.ParseColor("#C0C0C0") : Color.White);
            }
        }

        private void OnTagsReadStartedAction()
        {
            Start();
        }
        private void OnTagsReadStopedAction()
        {
            Stop();
        }

        public void Start()
        {
            // A new AudioTrack and thread are created on each start; the thread from an earlier
            // start is ended and its track released first.
            beepGeneratorThreadIsRun = false;
            beepThread?.Join();
            audioTrack?.Release();
            beepGeneratorThreadIsRun = true;
            audioTrack = new AudioTrack(Stream.Music, 8000, ChannelOut.Mono, Encoding.Pcm16bit, 8000, AudioTrackMode.Stream);

            audioTrack.Play();

            beepThread = new Thread(() => SoundGenerator(Constants.BeepHz, Constants.BeepRate));
            beepThread.Start();
        }

        public void Stop()
        {
            beepGeneratorThreadIsRun = false;
            audioTrack?.Stop();
        }

        private void SoundGenerator(int toneHz, int rate)
        {
            int silenceFactor = 8;

            // Runs on the beep thread. The flag is shared with Start and Stop and is the only way
            // out of the loop. Nothing is written while distance is zero or less.
            while (beepGeneratorThreadIsRun)
            {
                var distance = ViewModel.Distance;

                if (distance > 0)
                {
                    // 1. Final sample vars
                    double duration = 0.05;

                    // The tone lasts 0.05 s, which is duration × rate samples at two bytes each
                    // for 16-bit PCM.
                    double[] mySample = new double[(int)(duration * rate)];

                    byte[] generatedSnd = new byte[2 * (int)(duration * rate)];

                    // Samples per cycle come from integer division. Each sample is sin(2πi /
                    // period), scaled to full 16-bit amplitude below.
                    var period = rate / toneHz;

                    for (int i = 0; i < (int)(duration * rate); ++i)
                    {
                        mySample[i] = Math.Sin(((2 * Math.PI) * i) / period);
                    }

                    int idx = 0;

                    foreach (var dVal in mySample)
                    {
                        short val = (short)(dVal * 32767);

                        // in 16 bit wav PCM, first byte is the low order byte
                        generatedSnd[idx++] = (byte)(val & 0x00ff);

                        generatedSnd[idx++] = (byte)((val & 0xff00) >> 8);
                    }

                    // Within the limit, silence follows the tone: pause = 600 − 6 × percent, and
                    // pause × silenceFactor 8 zero bytes are added. For example, distance 0.5
                    // gives percent 50 and pause 300, so 2400 zero bytes, which is 1200 samples or
                    // 150 ms on the 8000 Hz track. Higher percentages give shorter gaps.
                    int procent = (int)(distance * 100);

                    if (procent <= Constants.PercentageLimit)
                    {
                        int k = 6;
                        var pause = 600 - k * procent;

                        byte[] buff2 = new byte[generatedSnd.Length + pause * silenceFactor];

                        Buffer.BlockCopy(generatedSnd, 0, buff2, 0, generatedSnd.Length);

                        // In stream mode Write blocks until the data is queued, and that paces the
                        // loop to the track's playback.
                        audioTrack.Write(buff2, 0, buff2.Length);

                    }
                    else
                    {
                        audioTrack.Write(generatedSnd, 0, generatedSnd.Length);
                    }
                }
            }
        }
    }
}
