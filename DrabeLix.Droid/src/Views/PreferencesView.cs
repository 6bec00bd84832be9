/*
 * Lists three entries from the preferences resource and makes this activity their click listener.
 * A click starts the settings activity matched to the entry's key.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;

namespace DrabeLix.Droid.Views
{
    /// <summary>
    /// Preferences: opens the device, map and reader settings screens.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class PreferencesView : PreferenceActivity, Preference.IOnPreferenceClickListener
    {
        private const string DeviceSettingsKey = "deviceSettings";
        private const string MapSettingsKey = "mapSettings";
        private const string AntennaSettingsKey = "antennaSettings";

        public bool OnPreferenceClick(Preference preference)
        {
            Type settingsView = null;
            if (preference.Key == DeviceSettingsKey)
                settingsView = typeof(DeviceSettingsView);
            else if (preference.Key == MapSettingsKey)
                settingsView = typeof(MapSettingsView);
            else if (preference.Key == AntennaSettingsKey)
                settingsView = typeof(AntennaSettingsView);

            // An unknown key returns false, leaving the click to the preference's default
            // handling.
            if (settingsView == null)
                return false;

            StartActivity(new Intent(this, settingsView));
            return true;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AddPreferencesFromResource(Resource.Xml.preferences);

            // Each key must exist in the preferences resource; otherwise FindPreference returns
            // null and OnCreate throws.
            FindPreference(DeviceSettingsKey).OnPreferenceClickListener = this;
            FindPreference(MapSettingsKey).OnPreferenceClickListener = this;
            FindPreference(AntennaSettingsKey).OnPreferenceClickListener = this;
        }
    }
}
