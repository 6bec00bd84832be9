/*
 * Displays a location's tags and lets text typed into a field stand in for an RFID read: the
 * trimmed text goes to the view model's DoScanTagComplete when an Enter or Tab key event arrives.
 * The view model's readers are opened on resume and disposed on pause. Results that come back
 * through OnActivityResult are passed to the barcode scanner helper. After the layout is set, the
 * UPC, EPC and beacon rows are shown or hidden based on the location and asset configuration.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using DrabeLix.Core.ViewModels;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.BarcodeScanner.Droid;
using DrabeLix.Common.Configuration.DataAccess;

namespace DrabeLix.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class LocationTagsView : BaseView<LocationTagsViewModel>, IBarcodeScannerActivity, TextView.IOnEditorActionListener
	{
		/// <summary>
		/// Hands the view model's scanner to callers that use this activity as an
		/// IBarcodeScannerActivity.
		/// </summary>
		public IBarcodeScanner BarcodeScanner
		{
			get
			{
				return ViewModel.BarcodeScanner.BarcodeScanner;
			}
		}

		/// <summary>
		/// Each view is found on first access and then cached. A failed lookup returns null and is
		/// not cached, so the next access searches again. These properties only find their views
		/// once SetContentView has run in OnViewModelSet.
		/// </summary>
		EditText MockRfidReplace => txtMockRfidReplace ?? (txtMockRfidReplace = FindViewById<EditText>(Resource.Id.txtMockRfidReplace));
		EditText txtMockRfidReplace;

		TextView UpcTextView => upcTextView ?? (upcTextView = FindViewById<TextView>(Resource.Id.upcTextView));
		TextView upcTextView;

		LinearLayout EpcLinearLayout => epcLinearLayout ?? (epcLinearLayout = FindViewById(Resource.Id.epcLinearLayout) as LinearLayout);
		LinearLayout epcLinearLayout;

		LinearLayout VatBeaconIDLinearLayout => vatBeaconIDLinearLayout ?? (vatBeaconIDLinearLayout = FindViewById(Resource.Id.VatBeaconIDLinearLayout) as LinearLayout);
		LinearLayout vatBeaconIDLinearLayout;

		LinearLayout UpcLinearLayout => upcLinearLayout ?? (upcLinearLayout = FindViewById(Resource.Id.upcLinearLayout) as LinearLayout);
		LinearLayout upcLinearLayout;

		public void RaiseOnBarcodeScanned(int requestCode, Result resultCode, Intent data)
		{
			BarcodeScannerDroidHelper.BarcodeScanned(this, requestCode, resultCode, data);
		}

		public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
		{
			// Only hardware key events are acted on. Editor-action callbacks with a null event are
			// ignored, but the method still reports them as handled.
			if (e != null)
			{
				if (e.KeyCode == Keycode.Enter || e.KeyCode == Keycode.Tab)
				{
					if (!String.IsNullOrWhiteSpace(MockRfidReplace.Text))
					{
						// For example, "  A1 " becomes "A1". The field is cleared before the
						// hand-off so the next entry starts empty.
						string mockRfid = MockRfidReplace.Text.Trim();
						MockRfidReplace.Text = String.Empty;
						this.ViewModel.DoScanTagComplete(mockRfid);
					}
				}
			}
			// The method returns true for every call, so the field never gets the default handling
			// for these keys.
			return true;
		}

		protected override void OnResume()
		{
			// The readers are opened on every resume and released in OnPause, so they are held
			// only while the activity is in the foreground.
			ViewModel.InitializeReaders(true, true, true);
			base.OnResume();
		}

		protected override void OnPause()
		{
			ViewModel.DisposeReaders();
			base.OnPause();
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			RaiseOnBarcodeScanned(requestCode, resultCode, data);
			base.OnActivityResult(requestCode, resultCode, data);
		}

		protected override void OnViewModelSet()
		{
			// The layout has to be set before base.OnViewModelSet and before any of the lazy view
			// properties are used.
			SetContentView(Resource.Layout.LocationTagsView);
			base.OnViewModelSet();

			this.UpcTextView.Text = "Barcode:";

			// The keyboard is hidden 500 ms after setup rather than immediately.
			this.MockRfidReplace.PostDelayed(new System.Action(() =>
			{
				this.HideKeyboard(this.MockRfidReplace);
			}), 500);

			this.MockRfidReplace.SetOnEditorActionListener(this);
			// A row is visible only when its configuration entry exists and is marked
			// VisibleOnMobileDevice. The EPC row also needs RfidSupport, and the beacon row also
			// needs BeaconDevicesSupport.
			this.UpcLinearLayout.Visibility = LocationContext.Instance.LocationConfiguration.Upc != null && LocationContext.Instance.LocationConfiguration.Upc.VisibleOnMobileDevice ? ViewStates.Visible : ViewStates.Gone;
			this.EpcLinearLayout.Visibility = AssetContext.Instance.AssetConfiguration.RfidSupport && LocationContext.Instance.LocationConfiguration.Epc != null && LocationContext.Instance.LocationConfiguration.Epc.VisibleOnMobileDevice ? ViewStates.Visible : ViewStates.Gone;
			this.VatBeaconIDLinearLayout.Visibility = AssetContext.Instance.AssetConfiguration.BeaconDevicesSupport && LocationContext.Instance.LocationConfiguration.VatBeaconID != null && LocationContext.Instance.LocationConfiguration.VatBeaconID.VisibleOnMobileDevice ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
