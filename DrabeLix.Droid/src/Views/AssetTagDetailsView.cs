/*
 * Tag-finding screen that shows the view model's Distance as a bar and as a beeping tone. OnResume
 * starts the readers and hands the view model two callbacks. When reading starts, Start opens a
 * streaming AudioTrack and a thread running SoundGenerator, which reads Distance on each pass and
 * writes a short sine burst followed by silence. Stop, called when reading stops or the activity
 * is destroyed, ends that thread before releasing the track.
 */
namespace DrabeLix.Droid.Views
{
    using System;
    using System.ComponentModel;
    using System.Threading;

    using Android.App;
    using Android.Content.PM;
    using Android.Media;
    using Android.OS;
    using Android.Views;
    using Android.Views.Animations;
    using Android.Widget;

    using Cirrious.MvvmCross.ViewModels;

    using DrabeLix.Common;
    using DrabeLix.Common.Log;
    using DrabeLix.Core.ViewModels;
    using DrabeLix.Droid.Utils;

    [Activity(ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenLayout | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class AssetTagDetailsView : BaseView<AssetTagDetailsViewModel>
    {
        #region Constructors and Destructors
        
        private static readonly ILog Log = LogManager.GetLogger(typeof(AssetTagDetailsView));

        private ImageView imgProgressBg;

        private TextView txtProgress;

        private AudioTrack audioTrack;

        private Thread beepThread;

        private bool beepGeneratorThreadIsRun;

        #endregion

        #region Properties

        private ImageView ImgProgressBg
        {
            get
            {
                return this.imgProgressBg ?? (this.imgProgressBg = this.FindViewById(Resource.Id.viewProgressBg) as ImageView);
            }
        }

        private TextView TxtProgress => this.txtProgress ?? (this.txtProgress = this.FindViewById(Resource.Id.viewProgressOut) as TextView);

        #endregion
        protected override void OnResume()
        {
            this.ViewModel.InitializeReaders(true, true, true, false, null, null, null, false, true);

            // The callbacks are set only while the activity is resumed; OnPause clears them again.
            this.ViewModel.OnTagsReadStartedAction = this.OnTagsReadStartedAction;
            this.ViewModel.OnTagsReadStopedAction = this.OnTagsReadStopedAction;

            base.OnResume();
        }

        protected override void OnPause()
        {
            this.ViewModel.DisposeReaders(true, true);

            this.ViewModel.OnTagsReadStartedAction = null;
            this.ViewModel.OnTagsReadStopedAction = null;

            base.OnPause();
        }

        protected override void OnDestroy()
        {
            this.Stop();
            base.OnDestroy();
        }

        protected override void OnViewModelSet()
        {
            // The layout is set before base.OnViewModelSet so the bindings find their views.
            this.SetContentView(Resource.Layout.AssetTagDetails);

            base.OnViewModelSet();

            this.ViewModel.PropertyChanged += this.ViewModelPropertyChanged;

            this.ViewModel.InvokeOnViewLoadedAction();
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Distance")
            {
                Log.Debug("power:" + this.ViewModel.Distance);

                // Target height is the background's height times Distance, animated linearly over
                // 100 ms; e.g. a 400 px background and Distance 0.5 give 200 px.
                this.TxtProgress.StartAnimation(
                    new ResizeAnimation(this.TxtProgress, (int) (this.ImgProgressBg.Height*this.ViewModel.Distance))
                    {
                        Duration = 100,
                        Interpolator = new LinearInterpolator()
                    });
            }
        }

        #region Methods
        private void OnTagsReadStartedAction()
        {
            this.Start();
        }

        private void OnTagsReadStopedAction()
        {
            this.Stop();
        }

        public void Start()
        {
            this.beepGeneratorThreadIsRun = true;
            // 8000 Hz mono 16-bit PCM in streaming mode with an 8000-byte buffer; the generator
            // thread feeds it through Write.
            this.audioTrack = new AudioTrack(Stream.Music, 8000, ChannelOut.Mono, Encoding.Pcm16bit, 8000, AudioTrackMode.Stream);
            this.audioTrack.Play();

            this.beepThread = new Thread(() => this.SoundGenerator(Constants.BeepHz, Constants.BeepRate));
            this.beepThread.Start();
        }

        public void Stop()
        {
            // The flag ends the generator loop on its next pass; once the thread has finished,
            // the track is stopped and released.
            this.beepGeneratorThreadIsRun = false;
            // The null-conditional calls let Stop run when Start never ran or Stop already ran, as
            // in OnDestroy after reading has stopped.
            this.beepThread?.Join();
            this.beepThread = null;
            this.audioTrack?.Stop();
            this.audioTrack?.Release();
            this.audioTrack = null;
        }

        private void SoundGenerator(int toneHz, int rate)
        {
            var sampleSize = 8;

            while (this.beepGeneratorThreadIsRun)
            {
                // Read on every pass, so the beep rhythm follows the latest Distance; when it is
                // zero or less nothing is written and the loop checks again.
                var distance = this.ViewModel.Distance;

                if (distance > 0)
                {
                    double duration = 0.05; // seconds
                    var sampleRate = rate;
                    // e.g. a rate of 8000 gives 400 samples and an 800-byte buffer for the 50 ms
                    // burst.
                    var numSamples = (int)(duration * sampleRate);

                    var sample = new double[numSamples];
                    var buffer = new byte[2 * numSamples];

                    // Integer division: a rate of 8000 and a 1000 Hz tone give 8 samples per sine
                    // cycle.
                    var samplesForOneDivCycle = sampleRate / toneHz;

                    for (int i = 0; i < numSamples; ++i)
                    {
                        sample[i] = Math.Sin(2 * Math.PI * i / samplesForOneDivCycle);
                    }

                    // convert to 16 bit pcm sound array
                    // assumes the sample buffer is normalised.
                    var idx = 0;
                    foreach (var dVal in sample)
                    {
                        // scale to maximum amplitude
                        var val = (short)(dVal * 32767);
                        // in 16 bit wav PCM, first byte is the low order byte
                        buffer[idx++] = (byte)(val & 0x00ff);
                        // The mask keeps bits 8 to 15 of the sign-extended value, so negative
                        // samples still yield the correct high byte.
                        buffer[idx++] = (byte)((val & 0xff00) >> 8);

                    }

                    var distancePercent = (int)(distance * 100);
                    if (distancePercent <= Constants.PercentageLimit)
                    {
                        var slower = 6;
                        // The pause shrinks as distancePercent rises: 25 gives 600 - 150 = 450,
                        // i.e. 3600 extra bytes that the new array leaves as zeros, so 1800 silent
                        // samples follow the burst.
                        var wait = 600 - slower * distancePercent;

                        var appendedBuffer = new byte[buffer.Length + wait * sampleSize];

                        Buffer.BlockCopy(buffer, 0, appendedBuffer, 0, buffer.Length);
                        this.audioTrack.Write(appendedBuffer, 0, appendedBuffer.Length);
                    }
                    else
                    {
                        // Above PercentageLimit bursts are written back to back with no gap,
                        // giving a continuous tone; Write blocks in streaming mode until the data
                        // is queued, which paces the loop.
                        this.audioTrack.Write(buffer, 0, buffer.Length);
                    }
                }

            }

        }

        #endregion
    }
}
