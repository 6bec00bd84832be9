/*
 * Displays an offline asset and turns the view model's Distance into feedback. A bar's height
 * follows Distance, and a repeating tone plays whose pauses shorten as Distance grows. The view
 * model signals through two actions that are attached in OnResume and cleared in OnPause; these
 * start and stop a background thread that writes 16-bit PCM to an AudioTrack. The UI and that
 * thread share beepGeneratorThreadIsRun as the loop's stop signal, and the thread reads Distance
 * on each pass.
 */
using Android.App;
using Android.OS;
using DrabeLix.Droid.Utils;
using DrabeLix.Core.ViewModels;
using Android.Content.PM;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using DrabeLix.Common;
using Android.Views.Animations;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Android.Views;
using Android.Media;
using System.Threading;
using DrabeLix.Common.Log;

namespace DrabeLix.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenLayout)]
	public class OfflineAssetDetailsView : BaseView<OfflineAssetDetailsViewModel>, AdapterView.IOnItemLongClickListener
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(OfflineAssetDetailsView));

		ImageView ImgProgressBg => imgProgressBg ?? (imgProgressBg = FindViewById(Resource.Id.imgProgressBg) as ImageView);
		ImageView imgProgressBg;

		TextView TxtProgress => txtProgress ?? (txtProgress = FindViewById(Resource.Id.txtProgress) as TextView);
		TextView txtProgress;

		MvxBindableListView AssetList => assetList ?? (assetList = FindViewById<MvxBindableListView>(Resource.Id.assetList));
		MvxBindableListView assetList;

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// The base result is ignored, and true is returned for every menu item.
			base.OnOptionsItemSelected(item);

			if (item.ItemId == Resource.Id.menu_get_photo)
			{
				ViewModel.OpenCamera();
			}

			return true;
		}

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
			ViewModel.DisposeReaders();
			ViewModel.OnTagsReadStartedAction = null;
			ViewModel.OnTagsReadStopedAction = null;
			base.OnPause();
		}

		protected override void OnViewModelSet()
		{
			SetContentView(Resource.Layout.OfflineAssetDetailsView);
			base.OnViewModelSet();
			ViewModel.PropertyChanged += ViewModelPropertyChanged;
			// A long press on any list row runs the edit command, whatever its position.
			AssetList.OnItemLongClickListener = this;

			var inventory = this.FindViewById<Button>(Resource.Id.inventory);
			if (inventory != null)
			{
				inventory.Visibility = ViewModel.InventoryAsset ? ViewStates.Visible : ViewStates.Gone;
			}

			// This runs last, after the layout, the property handler and the listener are in
			// place.
			ViewModel.InvokeOnViewLoadedAction();
		}

		void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Distance")
			{
				Log.Debug("power:" + ViewModel.Distance);
				// For example, a background 400 px high and a Distance of 0.25 animate the bar to
				// 100 px over 100 ms.
				ResizeAnimation resizeAnimation = new ResizeAnimation(TxtProgress, (int)(ImgProgressBg.Height * ViewModel.Distance));
				resizeAnimation.Duration = 100;
				resizeAnimation.Interpolator = new LinearInterpolator();
				TxtProgress.StartAnimation(resizeAnimation);
				AssetList.SetBackgroundColor(Color.ParseColor("#C0C0C0"));
			}
			else if (e.PropertyName == "ReadingStarted")
			{
				int limitHeight = ImgProgressBg.Height;
				// When reading starts or stops, the bar collapses to zero height and is anchored
				// bottom-centre, so later resizes grow it upward.
				FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(TxtProgress.LayoutParameters.Width, 0);
				layoutParams.Gravity = GravityFlags.Bottom | GravityFlags.CenterHorizontal;
				TxtProgress.LayoutParameters = layoutParams;
				AssetList.SetBackgroundColor(ViewModel.ReadingStarted ? Color.ParseColor("#C0C0C0") : Color.White);
			}
		}

		void OnTagsReadStartedAction()
		{
			Start();
		}

		void OnTagsReadStopedAction()
		{
			Stop();
		}

		AudioTrack audioTrack;
		Thread beepThread;

		public void Start()
		{
			// The flag is cleared first so the old loop can exit and Join can return. Only then is
			// its track released, so the old thread never writes to a released track.
			beepGeneratorThreadIsRun = false;
			beepThread?.Join();
			audioTrack?.Release();
			beepGeneratorThreadIsRun = true;
			// Creates an 8000 Hz mono 16-bit stream with an 8000-byte buffer.
			audioTrack = new AudioTrack(Android.Media.Stream.Music, 8000,
								ChannelOut.Mono, Android.Media.Encoding.Pcm16bit, 8000, AudioTrackMode.Stream);
			audioTrack.Play();

			beepThread = new Thread(() =>
			{
				SoundGenerator(Constants.BeepHz, Constants.BeepRate);
			});

			beepThread.Start();
		}

		public void Stop()
		{
			beepGeneratorThreadIsRun = false;
			// The loop stops after its current pass. The track is released only in the next Start
			// or in OnDestroy.
			audioTrack?.Stop();
		}

		protected override void OnDestroy()
		{
			// The thread is stopped and joined before the track is released, so nothing writes to
			// the track after release.
			Stop();
			beepThread?.Join();
			audioTrack?.Release();
			audioTrack = null;
			base.OnDestroy();
		}

		bool beepGeneratorThreadIsRun;

		/// <summary>
		/// Runs on beepThread until the flag is cleared. Each pass with a positive Distance builds
		/// 0.05 s of sine at toneHz, sampled at rate, and writes it. Passes with zero or negative
		/// Distance write nothing and loop again.
		/// </summary>
		void SoundGenerator(int toneHz, int rate)
		{
			int diviver = 8;
			while (beepGeneratorThreadIsRun)
			{
				float value = ViewModel.Distance;
				if (value > 0)
				{
					double length = 0.05;
					int sampleRate = rate;
					int sampleCount = (int)(sampleRate * length);

					double[] sample = new double[sampleCount];

					byte[] generatedSound = new byte[2 * sampleCount];

					// This uses integer division, so the period is a whole number of samples; for
					// example, a rate of 8000 and a tone of 1000 Hz give 8.
					int samplesPerPeriod = sampleRate / toneHz;

					for (int i = 0; i < sampleCount; ++i)
					{
						sample[i] = System.Math.Sin((2 * System.Math.PI * i) / samplesPerPeriod);
					}

					int idx = 0;

					foreach (var dVal in sample)
					{
						// Each sample is scaled to a short and written low byte first, which is
						// the little-endian order Pcm16bit data uses.
						short val = (short)(dVal * 32767);
						generatedSound[idx++] = (byte)(val & 0x00ff);
						generatedSound[idx++] = (byte)((val & 0xff00) >> 8);
					}

					// Distance is turned into a percent, so 0.5 gives 50. Within the limit, zero
					// bytes are appended as silence after the tone: (600 - 6*50) * 8 = 2400 bytes,
					// or 1200 samples. At 100 nothing is added, so the beeps come closer together
					// as Distance rises.
					int distanceValue = (int)(value * 100);
					if (distanceValue <= Constants.PercentageLimit)
					{
						int multiplier = 6;
						int addedBytesNum = (600 - multiplier * distanceValue) * diviver;
						byte[] generatedSound2 = new byte[generatedSound.Length + addedBytesNum];
						System.Buffer.BlockCopy(generatedSound, 0, generatedSound2, 0, generatedSound.Length);
						audioTrack.Write(generatedSound2, 0, generatedSound2.Length);
					}
					else
					{
						audioTrack.Write(generatedSound, 0, generatedSound.Length);
					}
				}
			}
		}
	}
}
