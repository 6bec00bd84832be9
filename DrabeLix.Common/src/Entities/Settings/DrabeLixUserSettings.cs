/*
 * A property bag for one user's settings with no checks: values such as the sizes and the upload
 * interval are not limited to a range here.
 */
using DrabeLix.Common.Configuration.Enums;

namespace DrabeLix.Common.Entities.Settings
{
    /// <summary>
    /// The user's application settings as the server keeps them.
    /// </summary>
    public class DrabeLixUserSettings
    {
        public int UserID { get; set; }

        public bool AutoUploadEnabled { get; set; }

        /// <summary>
        /// An interval in seconds, read together with AutoUploadEnabled.
        /// </summary>
        public int AutoUploadIntervalSeconds { get; set; }

        public bool CameraLightModeIsOn { get; set; }

        public int PaginationSize { get; set; }

        public int AssetsSyncSize { get; set; }

        public int AssetsCacheSize { get; set; }

        public bool UseOnlineModeForAssociation { get; set; }

        public string IDForTagAssociations { get; set; }

        public AssetsLoadMode AssetsLoadMode { get; set; }

        public SortAssetsType SortAssetsBy { get; set; }

        /// <summary>
        /// The three incomplete-inventory alerts are separate flags, so any mix of beep, visual
        /// alert and vibration can be on.
        /// </summary>
        public bool AlertForIncompleteInventoryBeep { get; set; }

        public bool AlertForIncompleteInventoryVisualAlert { get; set; }

        public bool AlertForIncompleteInventoryVibrate { get; set; }
    }
}
