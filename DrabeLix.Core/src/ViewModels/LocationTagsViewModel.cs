/*
 * Lets the user view and edit a location's UPC, EPC and beacon ID. The values can come from
 * barcode scans, OCR, a tag reader or manual entry. Whenever one identifier arrives, the matching
 * UPC/EPC association fills in the others. Saving first validates each non-empty value against
 * assets and other locations, then asks for confirmation when a value changed. On Yes it writes
 * all three values onto the location and updates it through the provider. The three values are
 * also kept across view recreation through instance state, and the drawer offers scanning and a
 * transmit-power slider.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Commands;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Assets;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Core.GoogleAnalytics;
using DrabeLix.Core.Providers;
using DrabeLix.Core.Utils;
using DrabeLix.Plugins.BarcodeScanner;
using DrabeLix.Plugins.Camera;
using CytaNo.Components.TagReader;

namespace DrabeLix.Core.ViewModels
{
    public class LocationTagsViewModel : BaseBagViewModel<LocationTagsViewModel.ViewModelBag>
    {
        public ILocationsProvider LocationsProvider { get; set; }

        private BarcodeScannerUtil barcodeScanner;
        private string locationName;
        /// <summary>
        /// Taken from the bag once in the constructor. When it is null, saving reports that a
        /// location must be selected.
        /// </summary>
        private readonly Location currentLocation;
        private string upc;
        private string epc;
		private string vatBeaconID;
		private UpcEpcAssociationsManager epcEpcAssociationsManager = new UpcEpcAssociationsManager();

		public LocationTagsViewModel(string location, string upc, string epc, string vatBeaconID)
        {
            IsSupportInstanceState = true;
            IsRestoreChildInstanceView = false;
            IsRestoreInstanceState = Bag.RestoreState;

			LocationsProvider = new OfflineLocationsProvider();

            locationName = location;
            Upc = upc;
            Epc = epc;
			VatBeaconID = vatBeaconID;

            if (Bag != null)
                currentLocation = Bag.Location;

            // An allowed handler that returns true keeps the scan item always enabled and visible
            // after UpdateState.
            LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanBarcode, StartScanningBarcode, () => true, "BarcodeScanner.png", false));
            if (OcrSupport)
				LeftDrawerItems.Add(new LeftDrawerViewModel(Resources.ScanOcrCode, () => StartScanningOcr(BarcodeScanned), () => true, "BarcodeScanner.png", false));

            // The slider reads and saves the reader's transmit power. Because hideIfNotAllowed is
            // true, the item's visibility follows IsConnected whenever UpdateState runs.
            LeftDrawerItems.Add(//
                new LeftDrawerSliderViewModel(Resources.TransmitPower, //
                                              ReaderFactory.Instance.MinTransmitPower, ReaderFactory.Instance.MaxTransmitPower,//
                                              ReaderFactory.Instance.CurrentTransmitPower, Resources.TransmitPowerDisplayFormat,//
                                              () => ReaderFactory.Instance.CurrentTransmitPower, value => //
                                              ReaderFactory.Instance.SaveTransmitPower(value, this), () => ReaderFactory.Instance.IsConnected, true));
        }        

        public BarcodeScannerUtil BarcodeScanner
        {
            // Created on first access using the current View, then reused.
            get { return barcodeScanner ?? (barcodeScanner = new BarcodeScannerUtil(View)); }
        }

        public string LocationName
        {
            get { return locationName; }
            set
            {
                locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        public string Upc
        {
            get { return upc; }
            set
            {
                upc = value;
                RaisePropertyChanged(() => Upc);
            }
        }

        public string Epc
        {
            get { return epc; }
            set
            {
                epc = value;
                RaisePropertyChanged(() => Epc);
            }
        }

        public string VatBeaconID
        {
            get { return vatBeaconID; }
            set
            {
                vatBeaconID = value;
                RaisePropertyChanged(() => VatBeaconID);
            }
        }

        public IMvxCommand SaveCommand
        {
            get { return new MvxRelayCommand(DoSaveCommand); }
        }

        public void StartScanningBarcode()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Swipe Panel menu item click", GaResources.StartScanningBarcode);

            HidePanel();
            // BarcodeScanned receives the result and applies it like any other UPC source.
            BarcodeScanner.StartScanning(BarcodeScanned);
        }

        public void DoSaveCommand()
        {
            // Validation order matters: each failed check reports one error and stops, so later
            // checks and the dialog are skipped.
            if (currentLocation == null)
            {
                ReportError(Resources.PleaseSelectLocation);
                return;
            }

            var multiAssetTagSupport = ConfigurationManager.Instance.ApplicationConfiguration.AssetConfiguration.MultipleAssetTagsSupport;

            // Empty fields skip validation. A non-empty UPC is checked against assets and then
            // against locations, with the current location's ID passed to the location count.
            if (!string.IsNullOrEmpty(upc))
            {
                if (new AssetsManager().GetCountWithTheSameUpc(-2, upc, multiAssetTagSupport) > 0)
                {
                    ReportError(string.Format(Resources.AssetWithTheSameUpcAlreadyExists, Asset.UpcTitle()));
                    return;
                }

                if (new LocationsManager().GetCountByUpc(currentLocation.ID, upc) > 0)
                {
                    ReportError(string.Format(Resources.LocationWithTheSameUpcAlreadyExists, Location.UpcTitle()));
                    return;
                }
            }

            if (!string.IsNullOrEmpty(epc))
            {
                if (new AssetsManager().GetCountWithTheSameEpc(-2, epc, multiAssetTagSupport) > 0)
                {
                    ReportError(Resources.AssetWithTheSameEpcAlreadyExists);
                    return;
                }

                if (new LocationsManager().GetCountByEpc(currentLocation.ID, epc) > 0)
                {
                    ReportError(string.Format(Resources.LocationWithTheSameEpcAlreadyExists, Location.EpcTitle()));
                    return;
                }
            }

            if (!string.IsNullOrEmpty(vatBeaconID))
            {
                if (new AssetsManager().GetCountWithTheSameBeaconID(-2, vatBeaconID, multiAssetTagSupport) > 0)
                {
                    ReportError(Resources.AssetWithTheSameBeaconIDAlreadyExists);
                    return;
                }

                if (new LocationsManager().GetCountByVatBeaconID(currentLocation.ID, vatBeaconID) > 0)
                {
                    ReportError(string.Format(Resources.AssetWithTheSameBeaconIDAlreadyExists, Location.VatBeaconIDTitle()));
                    return;
                }

                // Besides being unique, a beacon ID must be recognised as a location tag by
                // BeaconTag.IsLocationTag.
                if(!BeaconReaderFactory.BeaconTag.IsLocationTag(vatBeaconID))
                {
                    ReportError(string.Format(Resources.WrongLocationUuid, vatBeaconID));
                    return;
                }
            }

            // A field counts as changed only when it is non-empty and differs from the stored
            // value. For example, stored UPC "A" with an empty edit gives false, so clearing a
            // field alone never opens the dialog.
            bool updateUpc = currentLocation.Upc != Upc && !string.IsNullOrEmpty(Upc);
            bool updateEpc = currentLocation.Epc != Epc && !string.IsNullOrEmpty(Epc);
            bool updateBeaconID = currentLocation.VatBeaconID != VatBeaconID && !string.IsNullOrEmpty(VatBeaconID);

            string alert = null;
            if (updateUpc || updateEpc || updateBeaconID)
                alert = string.Format(Resources.UpcAndEpcWasChanged, new object[0]);

            // When nothing counts as changed, no dialog is shown and nothing is saved. Otherwise
            // No does nothing and Yes runs SaveChanges.
            if (alert != null)
                ShowDialog(alert, () => { }, Resources.No, SaveChanges, Resources.Yes, null, null);
        }

        /// <summary>
        /// Keys under which the three editable values are stored in the instance state.
        /// </summary>
        public class InstantKeys
        {
            public const string Upc = "Upc";
            public const string Epc = "Epc";
            public const string VatBeaconID = "VatBeaconID";
        }

        public override void SaveInstanceState()
        {
            InstanceState.Add(InstantKeys.Upc, Upc);
            InstanceState.Add(InstantKeys.Epc, Epc);
            InstanceState.Add(InstantKeys.VatBeaconID, VatBeaconID);

            base.SaveInstanceState();
        }

        /// <summary>
        /// Only the keys that are present are restored. Missing keys leave the constructor values
        /// in place.
        /// </summary>
        public override void RestoreInstanceState()
        {
            if (InstanceState.ContainsKey(InstantKeys.Upc))
                Upc = InstanceState.GetString(InstantKeys.Upc);

            if (InstanceState.ContainsKey(InstantKeys.Epc))
                Epc = InstanceState.GetString(InstantKeys.Epc);

            if (InstanceState.ContainsKey(InstantKeys.VatBeaconID))
                VatBeaconID = InstanceState.GetString(InstantKeys.VatBeaconID);
        }

        protected override void OnTagsRead(List<ITag> tags)
        {
            if (tags != null)
            {
                // Each tag with a non-empty ID is handled in turn, so with several tags in one
                // read the later ones overwrite values set by earlier ones. The type checks run in
                // order and the first match wins.
                foreach (var tag in tags)
                {
                    if (!string.IsNullOrEmpty(tag.ID))
                    {
                        // An ignored tag changes no value and only stops the progress indicator.
                        if (IgnoreTag(tag))
                            StopProgress();
                        else if (tag is BarcodeTag)
                        {
                            Upc = (tag as BarcodeTag).Upc;
                            AssignEpc(Upc);
                        }
						else if (tag is BeaconReaderFactory.BeaconTag)
						{
							VatBeaconID = tag.ID;
							AssignVatBeaconID(VatBeaconID);
						}
                        else if (tag is RfidTag)
                        {
                            Epc = (tag as RfidTag).Epc;
                            AssignUpc(Epc);
                        }                        
                    }
                }
            }
        }

        private void BarcodeScanned(ScanResultEventArgs e)
        {
            Upc = e.Barcode;
            AssignEpc(Upc);
        }       

        /// <summary>
        /// Treats the given text as an EPC and fills the other two values from its association.
        /// </summary>
        public void DoScanTagComplete(string tag)
        {
            Epc = tag;
            AssignUpc(Epc);
        }

        /// <summary>
        /// Looks up the association by EPC. When none exists, the UPC and beacon ID are left as
        /// they are. The same applies in the two methods below.
        /// </summary>
        private void AssignUpc(string tag)
        {
            var association = epcEpcAssociationsManager.GetByEpc(tag);
            if (association != null)
            {
                Upc = association.Upc;
                VatBeaconID = association.BeaconID;
            }
        }

        private void AssignEpc(string tag)
        {
            // Looks up the association using the UPC just set and fills in the EPC and beacon ID.
            var association = epcEpcAssociationsManager.Get(tag);
            if (association != null)
            {
                Epc = association.Epc;
                VatBeaconID = association.BeaconID;
            }
        }

		private void AssignVatBeaconID(string tag)
		{
			var association = epcEpcAssociationsManager.GetByBeaconID(tag);
			if (association != null)
			{
				Upc = association.Upc;
				Epc = association.Epc;
			}
		}

        private void SaveChanges()
        {
            GoogleAnalyticsTracker.TrackEvent("UI Action", "Alert dialog choice", GaResources.Save);

            if (currentLocation != null)
            {
                // All three values are written, including empty or unchanged ones. They are
                // assigned to the location object before Update runs, so the object keeps them
                // even if the update fails.
                currentLocation.Epc = Epc;
                currentLocation.Upc = Upc;
                currentLocation.VatBeaconID = VatBeaconID;

                // The view closes only on a successful update. On failure it stays open and
                // reports the server error.
                if (LocationsProvider.Update(currentLocation))
                    DoClose(true);
                else
                    ReportError(Resources.UpdateLocationOnServerError);
            }
            else
                ReportError(Resources.PleaseSelectLocation);
        }

        /// <summary>
        /// Navigation payload. RestoreState feeds IsRestoreInstanceState in the constructor.
        /// </summary>
        public class ViewModelBag : IViewModelBag
        {
            public Location Location { get; set; }
            public bool RestoreState { get; set; }
        }
    }
}
