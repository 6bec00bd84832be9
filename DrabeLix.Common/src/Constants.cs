/*
 * Shared fixed values: user-facing error text, local database file names, block sizes for batched
 * work, third-party tracking keys, scan-method names and timing settings for a Geiger-counter
 * style beep.
 */
using System;

namespace DrabeLix.Common
{
    public class Constants
    {
        public const string UnhandledServerError = "The server returned an unexpected error. Please try again. If the problem persists please contact support.";

        /// <summary>
        /// A fixed early date in local time, used here in place of DateTime.MinValue. It is static
        /// readonly rather than const because a DateTime cannot be a const.
        /// </summary>
        static public readonly DateTime DateTimeMinValue = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Local);

        public const string DatabaseName = "vat.sdf";

        public const string IncrementalChangesDatabaseName = "vat_inc.sdf";

        public const string AutomaticUpdateFolder = "AutoUpdate";

        /// <summary>
        /// Four block sizes follow, each set to 100. They are separate constants so that each can
        /// be changed on its own.
        /// </summary>
        public const int UsersBlockSize = 100;

        public const int LocationsBlockSize = 100;

        public const int AssetsBlockSize = 100;

        public const int UpcEpcAssociationBlockSize = 100;

        public const int DefaultProfileID = -1;

        public const int NumberOfLocationsInQuery = 100;

        public const string TrackingIdDebug = "YOUR_ANALYTICS_TRACKING_ID_DEBUG";

        public const string TrackingIdRelease = "YOUR_ANALYTICS_TRACKING_ID_RELEASE";

        public const int EpxMaxLength = 24;

        public const string Ocr = "Ocr";

        public const string Barcode = "Barcode";

        public const string Beacon = "Beacon";

        /// <summary>
        /// The value is upper-case "RFID", while the other three names keep mixed case, so
        /// comparisons by value must match it exactly.
        /// </summary>
        public const string Rfid = "RFID";

        public const string AppCenterTrackingIdDebugAndroid = "YOUR_APPCENTER_APP_SECRET_DEBUG_ANDROID";

        public const string AppCenterTrackingIdReleaseAndroid = "YOUR_APPCENTER_APP_SECRET_RELEASE_ANDROID";

        public const string AppCenterTrackingIdDebugIos = "YOUR_APPCENTER_APP_SECRET_DEBUG_IOS";

        public const string AppCenterTrackingIdReleaseIos = "YOUR_APPCENTER_APP_SECRET_RELEASE_IOS";
        
        public const string PendoSDKTrackingId = "YOUR_PENDO_APP_KEY";

        public const string CompanyName = "CytaNo";

        public const float BeaconRangingFilterMinValue = 0;

        public const string SupportAcountSuffix = "/SUPPORT";

        // Geiger counter
        public const int BeepHz = 1568;
        public const int BeepRate = 8000;
        /// <summary>
        /// Intervals are in milliseconds, running from 100 at the low end to 600 at the high end.
        /// The two ...Sec values below are in seconds.
        /// </summary>
        public const int MaxBeepIntervalMs = 600;
        public const int MinBeepIntervalMs = 100;
        public const int PercentageLimit = 80;
        public const int MaxTimeoutWithoutRssiReadSec = 3;
        public const int RssiHistoryFromLastSec = 1;
        public const int GeigerCounterUpdateIntervalMs = 100;
    }
}
