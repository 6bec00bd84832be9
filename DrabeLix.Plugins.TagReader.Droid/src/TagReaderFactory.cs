/*
 * Android implementation of ITagReaderFactory that creates reader factories bound to the
 * application context and builds find and read parameters for the 1128 reader from a settings
 * object. Find parameters copy the caller's RFID and barcode parameters, then apply either a
 * minimal read-mode setup or the full query and select settings. Read parameters always use the
 * minimal setup.
 */
using System;

using Android.Content;

using CytaNo.Components.TagReader;

using TagReader.Cynenia1128.Android;

using Cirrious.MvvmCross.Droid.Interfaces;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;

namespace DrabeLix.Plugins.TagReader.Droid
{
    public class TagReaderFactory : ITagReaderFactory, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        public bool Supported
        {
            // Always true, whatever the device.
            get { return true; }
        }

        public IReaderFactory GetFactory()
        {
            // Resolves the current top activity through MvvmCross and passes its application
            // context rather than the activity itself to the ReaderFactory.
            Context context = this.GetService<IMvxAndroidCurrentTopActivity>().Activity.ApplicationContext;
            return new ReaderFactory(context);
        }

        /// <summary>
        /// Returns a new CustomFindParameters built from the caller's parameters, with the custom
        /// RFID options taken from settings.
        /// </summary>
        public FindParameters GetDefaultFindParametersFor1128Reader(FindParameters findParameters, ICyneniaReaderSettings settings)
        {
            CustomFindParameters defaultFindParameters = new CustomFindParameters();
            findParameters.RfidParameters.AssignTo(defaultFindParameters.RfidParameters);

            // Read mode applies only when RFID tags are allowed and more than one EPC is listed.
            // For example, two EPCs get only RSSI and transmit power, while one EPC, or a null
            // list (null?.Length compares false), takes the full query setup below.
            if (findParameters.RfidParameters.AllowRfidTags && findParameters.RfidParameters.EpcList?.Length > 1)
            {
                InitializeCustomRfidParametersForReadMode(defaultFindParameters.CustomRfidParameters, settings);
            }
            else
            {

                defaultFindParameters.CustomRfidParameters.OutputPowerdBm = settings.TransmitPower;
                // With filtering off, the reader only inventories tags; with filtering on, a
                // select filter may be set below.
                defaultFindParameters.CustomRfidParameters.MustInventoryOnly = !settings.EnableFilter;
                defaultFindParameters.CustomRfidParameters.QAlgorithm = (QAlgorithm)settings.QAlgorithm;
                defaultFindParameters.CustomRfidParameters.QValue = settings.QValue;
                defaultFindParameters.CustomRfidParameters.QuerySelect = (QuerySelect)settings.QuerySelect;
                defaultFindParameters.CustomRfidParameters.QuerySession = (QuerySession)settings.QuerySession;
                defaultFindParameters.CustomRfidParameters.QueryTarget = (QueryTarget)settings.QueryTarget;
                defaultFindParameters.CustomRfidParameters.MustIncludeRssi = true;
                // These defaults are replaced only when a filter with data is configured.
                defaultFindParameters.CustomRfidParameters.SelectAction = CustomRfidParameters.DefaultSelectAction;
                defaultFindParameters.CustomRfidParameters.SelectTarget = CustomRfidParameters.DefaultSelectTarget;

                // Both EnableFilter and non-empty Data are needed here. EnableFilter alone with
                // empty Data clears inventory-only mode but keeps the default select values.
                if(settings.EnableFilter && !string.IsNullOrEmpty(settings.Data))
                {
                    defaultFindParameters.CustomRfidParameters.SelectBank = (DataBank)settings.Bank;
                    defaultFindParameters.CustomRfidParameters.SelectData = settings.Data;
                    defaultFindParameters.CustomRfidParameters.SelectLength = settings.Length;
                    defaultFindParameters.CustomRfidParameters.SelectOffset = settings.Offset;
                    defaultFindParameters.CustomRfidParameters.SelectAction = (SelectAction)settings.Action;
                    defaultFindParameters.CustomRfidParameters.SelectTarget = (SelectTarget)settings.Target;
                }
            }

            // Barcode parameters are copied the same way whichever RFID branch ran.
            findParameters.BarcodeParameters.AssignTo(defaultFindParameters.BarcodeParameters);

            return defaultFindParameters;
        }

        public ReadParameters GetDefaultReadParametersFor1128Reader(bool upc, bool epc, ICyneniaReaderSettings settings)
        {
            CustomReadParameters defaultReadParameters = new CustomReadParameters();

            // epc enables RFID tags and upc enables barcode tags.
            defaultReadParameters.RfidParameters.AllowRfidTags = epc;
            defaultReadParameters.BarcodeParameters.AllowBarcodeTags = upc;

            InitializeCustomRfidParametersForReadMode(defaultReadParameters.CustomRfidParameters, settings);

            return defaultReadParameters;
        }

        /// <summary>
        /// Minimal read-mode setup shared by both builders: requests RSSI and sets output power
        /// from settings, leaving the other custom RFID options untouched.
        /// </summary>
        private static void InitializeCustomRfidParametersForReadMode(CustomRfidParameters parameters, ICyneniaReaderSettings settings)
        {
            parameters.MustIncludeRssi = true;
            parameters.OutputPowerdBm = settings.TransmitPower;
        }
    }
}
