/*
 * Wraps the barcode scanner service resolved through MvvmCross. It starts a scan with the stored
 * camera-light and 1D/2D settings. It passes a scan result once to the caller's handler and stores
 * any format the user switches to.
 */
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Managers;
using DrabeLix.Plugins.BarcodeScanner;

using Cirrious.MvvmCross.ExtensionMethods;

namespace DrabeLix.Core.Utils
{
	public class BarcodeScannerUtil : IMvxServiceConsumer<IBarcodeScanner>
	{
		private readonly DrabeLix.Common.Managers.DrabeLixSettingManager settingsManager;
		private readonly IBarcodeScanner scanner;
		private readonly object view;

		public BarcodeScannerUtil(object view)
		{
			this.view = view;
			settingsManager = new DrabeLixSettingManager();
			scanner = this.GetService<IBarcodeScanner>();
		}

		public IBarcodeScanner BarcodeScanner
		{
			get { return scanner; }
		}

		public BarcodeType BarcodeType
		{
			get
			{
				return settingsManager.Get().Use2DFormat ? BarcodeType.TwoD : BarcodeType.OneD;
			}
		}

		public void StartScanning(System.Action<ScanResultEventArgs> resultHandler)
		{
			// Callbacks are set on the shared scanner for every scan, replacing any left from an
			// earlier call.
			scanner.ScanComplete = e => ScanBarcodeComplete(e, resultHandler);
			scanner.BarcodeTypeChanged = BarcodeTypeChanged;
			var settings = settingsManager.Get();

			BarcodeScannerParameters parameters = new BarcodeScannerParameters
				{
					DefaultCameraLightModeOn = settings.DefaultCameraLightModeOn ?? false,
					Mode = settings.Use2DFormat ? BarcodeType.TwoD : BarcodeType.OneD
				};

			this.scanner.StartScanning(view, parameters);
		}

		private void ScanBarcodeComplete(ScanResultEventArgs e, System.Action<ScanResultEventArgs> resultHandler)
		{
			if (scanner != null)
			{
				// Callbacks are detached before the handler runs, so each StartScanning delivers
				// at most one result.
				scanner.ScanComplete = null;
				scanner.BarcodeTypeChanged = null;
			}

			if (resultHandler != null)
			{
				resultHandler(e);
			}
		}

		private void BarcodeTypeChanged(BarcodeType barcodeType)
		{
			// Storing the switch means later BarcodeType reads and scans start in the format last
			// chosen.
			settingsManager.SaveBarcodeFormat(barcodeType == BarcodeType.TwoD);
		}
	}
}
