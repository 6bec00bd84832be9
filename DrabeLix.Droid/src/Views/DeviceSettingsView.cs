/*
 * Shows four check-box preferences from the device_settings resource, each mapped by key to one
 * flag of the app's stored settings. On create every box is set from the stored settings and this
 * activity becomes its change listener. Each change reloads the settings, sets the one flag and
 * saves the whole object.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Managers;

namespace DrabeLix.Droid.Views
{
    /// <summary>
    /// Device settings: the on/off options of this handheld, kept in the app's settings.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeviceSettingsView : PreferenceActivity, Preference.IOnPreferenceChangeListener
    {
        /// <summary>
        /// These keys must match the keys in the device_settings resource. If one is missing,
        /// FindPreference returns null and Configure throws.
        /// </summary>
        private const string InventoryDuringAssociationKey = "inventoryDuringAssociation";
        private const string FastAssociationsModeKey = "fastAssociationsMode";
        private const string DefaultCameraLightModeOnKey = "defaultCameraLightModeOn";
        private const string TreeViewModeKey = "treeViewMode";

        private readonly DrabeLixSettingManager manager = new DrabeLixSettingManager();

        /// <summary>
        /// Returning true lets the check box take the new state; returning false for an unknown key
        /// leaves it unchanged and saves nothing.
        /// </summary>
        bool Preference.IOnPreferenceChangeListener.OnPreferenceChange(Preference preference, Java.Lang.Object newValue)
        {
            // When no settings are stored yet, a new settings object is filled, so the other flags
            // are saved with that object's defaults.
            var settings = manager.Get() ?? new DrabeLixSetting();
            var value = (bool)newValue;

            if (preference.Key == InventoryDuringAssociationKey)
                settings.InventoryDuringAssociation = value;
            else if (preference.Key == FastAssociationsModeKey)
                settings.FastAssociationsMode = value;
            else if (preference.Key == DefaultCameraLightModeOnKey)
                settings.DefaultCameraLightModeOn = value;
            else if (preference.Key == TreeViewModeKey)
                settings.TreeViewMode = value;
            else
                return false;

            manager.Save(settings);
            return true;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AddPreferencesFromResource(Resource.Xml.device_settings);

            var settings = manager.Get() ?? new DrabeLixSetting();

            Configure(InventoryDuringAssociationKey, settings.InventoryDuringAssociation);
            Configure(FastAssociationsModeKey, settings.FastAssociationsMode);
            Configure(DefaultCameraLightModeOnKey, settings.DefaultCameraLightModeOn);
            Configure(TreeViewModeKey, settings.TreeViewMode);
        }

        private void Configure(string key, bool? value)
        {
            var preference = (CheckBoxPreference)FindPreference(key);
            // A flag that was never set shows as unchecked.
            preference.Checked = value ?? false;
            preference.OnPreferenceChangeListener = this;
        }
    }
}
