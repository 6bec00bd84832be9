/*
 * Preference screen for two map options: the view type and whether to show the user's location.
 * OnCreate fills the controls from the setting manager and registers this class as their change
 * listener. Each change reloads the stored settings, updates one field and saves it straight away.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Views.InputMethods;
using Android.Preferences;
using DrabeLix.Droid.Utils;
using System.Linq;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Entities;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MapSettingsView : PreferenceActivity, Preference.IOnPreferenceChangeListener
    {
        private readonly DrabeLixSettingManager manager = new DrabeLixSettingManager();

        private const string MapViewTypeKey = "mapViewType";
        private const string ShowUserLocationKey = "showUserLocation";

        bool Preference.IOnPreferenceChangeListener.OnPreferenceChange(Preference preference, Java.Lang.Object newValue)
        {
            bool isChanged = false;

            // Settings are reread on every change, with a fresh object when none is stored, so the
            // other field keeps its stored value.
            var settings = manager.Get() ?? new DrabeLixSetting();

            if (preference.Key == MapViewTypeKey)
            {
                int prefValue;
                // A value that does not parse leaves prefValue at 0.
                int.TryParse(newValue.ToString(), out prefValue);

                settings.MapViewType = prefValue;

                var listPreference = (ListPreference) preference;

                // The new value is passed because the preference still holds the old one while
                // this listener runs.
                UpdateSummary(listPreference, newValue.ToString());

                isChanged = true;
            }
            else if (preference.Key == ShowUserLocationKey)
            {
                settings.ShowUserLocation = (bool) newValue;

                isChanged = true;
            }

            if (isChanged)
            {
                SaveSettings(settings);
            }
            
            // Returning false for any other key tells Android not to store the change.
            return isChanged;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AddPreferencesFromResource(Resource.Xml.pref_map);

            var settings = manager.Get();

            var mapViewType = (ListPreference)FindPreference(MapViewTypeKey);
            var showUserLocation = (CheckBoxPreference)FindPreference(ShowUserLocationKey);

            mapViewType.OnPreferenceChangeListener = this;
            showUserLocation.OnPreferenceChangeListener = this;

            // A null map type shows as entry value "0", and a null location flag shows as
            // unchecked.
            mapViewType.Value = (settings.MapViewType ?? 0).ToString();
            UpdateSummary(mapViewType, null);

            showUserLocation.Checked = settings.ShowUserLocation ?? false;
        }

        private void UpdateSummary(ListPreference preference, string newValue = null)
        {
            // IndexOf gives -1 when the value is not among the entry values, and the summary is
            // then left unchanged.
            var index = preference.GetEntryValues().ToList().IndexOf(newValue ?? preference.Value);

            if (index >= 0)
            {
                var title = preference.GetEntries()[index];

                // The % sign is doubled because ListPreference treats its summary as a format
                // string.
                if (title.Contains("%"))
                {
                    title = title.Replace("%", "%%");
                }

                preference.Summary = title;
            }
        }

        private void SaveSettings(DrabeLixSetting configuration)
        {
            manager.Save(configuration);
        }
    }
}
