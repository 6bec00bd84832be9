/*
 * Runs the inventory screen for InventoryViewModel, starting the view model's readers each time
 * the activity resumes and disposing them when it pauses. Codes typed into a hidden-keyboard text
 * field are submitted on Enter or Tab, trimmed, to the view model's DoScanComplete. Activity
 * results are handed to the barcode scanner helper. The title is kept in step with the view
 * model's AssetInfo through PropertyChanged.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using Android.Views.InputMethods;
using DrabeLix.Droid.Utils.Design;
using Android.Hardware;
using Android.Media;
using DrabeLix.Plugins.Camera.Droid;
using DrabeLix.Plugins.Camera;
using Android.Content.PM;
using Android.Content;
using Cirrious.MvvmCross.Droid.Fragging;
using DrabeLix.Core;
using DrabeLix.Core.GoogleAnalytics;
using System;
using System.ComponentModel;
using Android.Support.V4.App;

namespace DrabeLix.Droid.Views
{
	/// <summary>
	/// The activity handles orientation and screen-layout changes itself, so Android does not
	/// recreate it for them.
	/// </summary>
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenLayout, ClearTaskOnLaunch = true)]
	public class InventoryView : BaseView<InventoryViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener
	{
		public const string Tag = "inventory";
		public const int Index = 2;

		private EditText txtMockRfidInventory;
		private TextView txtTitle;

		/// <summary>
		/// Reads through ViewModel on every access, so it works only once the view model has been
		/// set.
		/// </summary>
		public IBarcodeScanner BarcodeScanner
		{
			get { return ViewModel.BarcodeScanner.BarcodeScanner; }
		}

		/// <summary>
		/// Looked up once and then cached, so it is only valid after SetContentView has run in
		/// OnViewModelSet.
		/// </summary>
		private EditText MockRfidInventory
		{
			get { return txtMockRfidInventory ?? (txtMockRfidInventory = FindViewById<EditText>(Resource.Id.TxtMockRfidInventory)); }
		}

		private TextView TxtTitle
		{
			get { return txtTitle ?? (txtTitle = FindViewById(Resource.Id.ScanActionBarTitle) as TextView); }
		}

		public void RaiseOnBarcodeScanned (int requestCode, Result resultCode, Intent data)
		{
			BarcodeScannerDroidHelper.BarcodeScanned (this, requestCode, resultCode, data);
		}

		/// <summary>
		/// Only a key event for Enter or Tab submits; a null event submits nothing. Blank text is
		/// ignored, and "  A12 " is sent as "A12". The field is cleared so the next code starts
		/// empty, and true is always returned, consuming the action.
		/// </summary>
		public bool OnEditorAction (TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
		{
			if (e != null && (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab))
			{
				if (!string.IsNullOrWhiteSpace(MockRfidInventory.Text))
				{
					ViewModel.DoScanComplete (MockRfidInventory.Text.Trim());
					MockRfidInventory.Text = string.Empty;
				} 
			}
			return true;
		}

		protected override void OnResume ()
		{
			// Pairs with DisposeReaders in OnPause, so readers are live only while the screen is
			// in the foreground.
			ViewModel.InitializeReaders (true, true, true, false, null, null, null, false, true);

			// The keyboard is hidden after a 100 ms delay posted on the field, not straight away.
			MockRfidInventory.PostDelayed(() =>
			{
				HideKeyboard(MockRfidInventory);
			}, 100);

			base.OnResume ();
		}

		protected override void OnPause ()
		{
			ViewModel.DisposeReaders (true, true);

			base.OnPause ();
		}

		protected override void OnViewModelSet ()
		{
			// Must come first, because MockRfidInventory looks up its view in this layout.
			SetContentView(Resource.Layout.Inventory);
			base.OnViewModelSet ();

			ViewModel.PropertyChanged += ViewModelPropertyChanged;

			MockRfidInventory.SetOnEditorActionListener(this);
		}

		/// <summary>
		/// Records the back press, then leaves leaving the screen to DoCnacelInventory instead of
		/// the base behaviour.
		/// </summary>
		protected override void DoBack (bool animated)
		{
			ViewModel.GoogleAnalyticsTracker.TrackEvent("UI Action", "Button press", GaResources.Back);
			ViewModel.DoCnacelInventory (animated);
		}

		protected override void OnActivityResult (int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
		{
			RaiseOnBarcodeScanned (requestCode, resultCode, data);

			base.OnActivityResult (requestCode, resultCode, data);
		}

		void ViewModelPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == "AssetInfo")
			{
				// Falls back to "Spot Inventory" when AssetInfo is null or empty.
				TxtTitle.Text = string.IsNullOrEmpty(ViewModel.AssetInfo) ? "Spot Inventory" : ViewModel.AssetInfo;
			}
		}
	}
}
