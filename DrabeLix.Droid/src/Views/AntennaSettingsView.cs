/*
 * Presents RFID reader antenna and query settings as an Android preference screen and writes each
 * user change straight into the stored reader settings for the current reader type. OnCreate
 * inflates the preference XML, then Configure copies the stored ReaderSettings into every
 * preference and registers this activity as the change and click listener. Each change reloads the
 * settings through the manager, updates the one matching field and its summary, then saves the
 * whole object. The reset button rebuilds the settings from defaults while keeping transmit power,
 * read mode and the barcode-only flags, and calls Configure again to redraw the screen.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using DrabeLix.Droid.Controls;
using DrabeLix.Plugins.TagReader.Enums;

namespace DrabeLix.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class AntennaSettingsView : PreferenceActivity, Preference.IOnPreferenceChangeListener, Preference.IOnPreferenceClickListener
    {
        /// <summary>
        /// Keys must match the keys in the AntennaSettings preference resource, because both
        /// FindPreference and the change dispatch look preferences up by these strings.
        /// </summary>
        private const string TransmitPowerKey = "transmitPower";
        private const string ReadModeKey = "readMode";
        private const string BarcodeOnlyModeKey = "barcodeOnlyMode";
        private const string BarcodeOnlyModeForInventoryKey = "barcodeOnlyModeForInventory";
        private const string BarcodeOnlyModeForAssociationKey = "barcodeOnlyModeForAssociation";
        private const string ResetToDefaultButtonKey = "resetToDefaultButton";
        private const string QAlgorithmKey = "qAlgorithm";
        private const string QValueKey = "qValue";
        private const string QuerySelectKey = "querySelect";
        private const string QuerySessionKey = "querySession";
        private const string QueryTargetKey = "queryTarget";
        private const string EnableFilterKey = "enableFilter";
        private const string SelectBankKey = "selectBank";
        private const string SelectDataKey = "selectData";
        private const string SelectLengthKey = "selectLength";
        private const string SelectOffsetKey = "selectOffset";
        private const string SelectActionKey = "selectAction";
        private const string SelectTargetKey = "selectTarget";

        /// <summary>
        /// One manager is used for both reading and saving, and every handler calls Get again
        /// rather than caching a settings object, so each handler works on whatever Get returns at
        /// that moment.
        /// </summary>
        private readonly ReaderSettingsManager manager = new ReaderSettingsManager();

        #region IOnPreferenceChangeListener Members

        /// <summary>
        /// Runs before Android stores the new value: returning true lets the preference keep it and
        /// false rejects it. Only the keys below are handled, so a change on any other key is
        /// neither applied nor saved.
        /// </summary>
        bool Preference.IOnPreferenceChangeListener.OnPreferenceChange(Preference preference, Java.Lang.Object newValue)
        {
            bool handled = false;
            var config = this.manager.Get(ReaderFactory.Instance.ReaderType);

            if (preference.Key == TransmitPowerKey)
            {
                // The slider reports a percentage as a float, and the reader factory converts it
                // to transmit power before it is stored; Configure does the reverse conversion
                // when loading.
                var sliderValue = (float)newValue;
                config.TransmitPower = ReaderFactory.Instance.PercentageToTransmtPower(sliderValue);

                // The summary is built from sliderValue because the preference itself still holds
                // the old value until this method returns true.
                var sliderPreference = (SliderPreference)preference;
                this.UpdateSummary(sliderPreference, sliderValue);
                handled = true;
            }
            else if (preference.Key == ReadModeKey)
            {
                config.ControlTagReaderThroughtProgram = ((bool)newValue);
                handled = true;
            }
            else if (preference.Key == BarcodeOnlyModeKey)
            {
                config.ScanBarcodeOnSingleTriggerPull = ((bool)newValue);
                handled = true;
            }
            else if (preference.Key == BarcodeOnlyModeForInventoryKey)
            {
                config.BarcodeOnlyModeForInventory = ((bool)newValue);
                handled = true;
            }
            else if (preference.Key == BarcodeOnlyModeForAssociationKey)
            {
                config.BarcodeOnlyModeForAssociation = ((bool)newValue);
                handled = true;
            }
            else if (preference.Key == QAlgorithmKey)
            {
                // Entry values are enum names, which is how Configure writes them with ToString,
                // and they are parsed case-insensitively; a value that matches no name makes
                // Enum.Parse throw. The enum is stored as its int value.
                var value = (QAlgorithm)Enum.Parse(typeof(QAlgorithm), newValue.ToString(), true);
                config.QAlgorithm = (int)value;
                var listPreference = (ListPreference)preference;
                // newValue is passed explicitly because the ListPreference still holds the old
                // value at this point.
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == QValueKey)
            {
                int value;
                // The result of TryParse is not checked, so non-numeric text leaves value at 0 and
                // 0 is stored; for example "abc" saves QValue 0.
                Int32.TryParse(newValue.ToString(), out value);
                config.QValue = value;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == QuerySelectKey)
            {
                var query = (QuerySelect)Enum.Parse(typeof(QuerySelect), newValue.ToString(), true);
                config.QuerySelect = (int)query;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == QuerySessionKey)
            {
                var q = (QuerySession)Enum.Parse(typeof(QuerySession), newValue.ToString(), true);
                config.QuerySession = (int)q;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == QueryTargetKey)
            {
                var q = (QueryTarget)Enum.Parse(typeof(QueryTarget), newValue.ToString(), true);
                config.QueryTarget = (int)q;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == EnableFilterKey)
            {
                config.EnableFilter = ((bool)newValue);
                handled = true;
            }
            else if (preference.Key == SelectBankKey)
            {
                // Unlike the query fields, the bank, action and target are stored as enum values
                // rather than ints.
                var value = (DrabeLix.Plugins.TagReader.Enums.DataBank)Enum.Parse(typeof(DrabeLix.Plugins.TagReader.Enums.DataBank), newValue.ToString(), true);
                config.Bank = value;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == SelectDataKey)
            {
                // Free text is stored and shown exactly as typed, with no trimming or validation.
                string value = newValue.ToString();
                config.Data = value;
                preference.Summary = value;
                handled = true;
            }
            else if (preference.Key == SelectLengthKey)
            {
                int value;
                // As with QValue, text that is not an integer, such as "12a", saves 0, and the
                // summary then shows 0 rather than what was typed.
                Int32.TryParse(newValue.ToString(), out value);
                config.Length = value;
                preference.Summary = value.ToString();
                handled = true;
            }
            else if (preference.Key == SelectOffsetKey)
            {
                int value;
                Int32.TryParse(newValue.ToString(), out value);
                config.Offset = value;
                preference.Summary = value.ToString();
                handled = true;
            }
            else if (preference.Key == SelectActionKey)
            {
                var value = (SelectAction)Enum.Parse(typeof(SelectAction), newValue.ToString(), true);
                config.Action = value;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }
            else if (preference.Key == SelectTargetKey)
            {
                var value = (SelectTarget)Enum.Parse(typeof(SelectTarget), newValue.ToString(), true);
                config.Target = value;
                var listPreference = (ListPreference)preference;
                this.UpdateSummary(listPreference, newValue.ToString());
                handled = true;
            }

            // Only a handled change is saved, and the whole settings object is written, not just
            // the one field that changed.
            if (handled)
            {
                this.SaveSettings(config);
            }

            return handled;
        }

        #endregion

        #region IOnPreferenceClickListener Members

        /// <summary>
        /// Only the reset button is handled. The dialog does not block, so true is returned before
        /// the user answers.
        /// </summary>
        public bool OnPreferenceClick(Preference preference)
        {
            bool handled = false;
            if (preference.Key == ResetToDefaultButtonKey)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage("Are sou sure you want to reset settings to defaults?");
                // The reset runs from the button labelled Yes, which is registered as the negative
                // button; the button labelled No only closes the dialog.
                alert.SetNegativeButton("Yes", (sender, args) => { this.ResetSettings(); });
                alert.SetPositiveButton("No", (sender, args) => { });
                alert.Create().Show();
                handled = true;
            }

            return handled;
        }

        #endregion

        #region Override Activity Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Preferences must be inflated before Configure runs, because Configure looks each one
            // up by key and casts it.
            this.AddPreferencesFromResource(Resource.Xml.AntennaSettings);

            this.Configure();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the current settings, attaches this activity as listener on each preference, then
        /// pushes every stored value and summary into the widgets. The casts assume that each key
        /// exists with the stated preference type; a missing key leaves a null that fails when its
        /// listener is set. This is called from OnCreate and again after a reset.
        /// </summary>
        private void Configure()
        {
            var config = this.manager.Get(ReaderFactory.Instance.ReaderType);

            var transmitPowerPreference = (SliderPreference)this.FindPreference(TransmitPowerKey);
            var readModePreference = (MultiLineCheckBoxPreference)this.FindPreference(ReadModeKey);
            var barcodeOnlyModePreference = (MultiLineCheckBoxPreference)this.FindPreference(BarcodeOnlyModeKey);
            var barcodeOnlyModeForInventoryPreference = (MultiLineCheckBoxPreference)this.FindPreference(BarcodeOnlyModeForInventoryKey);
            var barcodeOnlyModeForAssociationPreference = (MultiLineCheckBoxPreference)this.FindPreference(BarcodeOnlyModeForAssociationKey);
            ListPreference qAlgorithmPreference = (ListPreference)this.FindPreference(QAlgorithmKey);
            ListPreference qValuePreference = (ListPreference)this.FindPreference(QValueKey);
            ListPreference querySelectPreference = (ListPreference)this.FindPreference(QuerySelectKey);
            ListPreference querySessionPreference = (ListPreference)this.FindPreference(QuerySessionKey);
            ListPreference queryTargetPreference = (ListPreference)this.FindPreference(QueryTargetKey);
            CheckBoxPreference enableFilterPreference = (CheckBoxPreference)this.FindPreference(EnableFilterKey);
            ListPreference selectBankPreference = (ListPreference)this.FindPreference(SelectBankKey);
            EditTextPreference selectDataPreference = (EditTextPreference)this.FindPreference(SelectDataKey);
            EditTextPreference selectLengthPreference = (EditTextPreference)this.FindPreference(SelectLengthKey);
            EditTextPreference selectOffsetPreference = (EditTextPreference)this.FindPreference(SelectOffsetKey);
            ListPreference selectActionPreference = (ListPreference)this.FindPreference(SelectActionKey);
            ListPreference selectTargetPreference = (ListPreference)this.FindPreference(SelectTargetKey);

            // Values are set from code only after the listeners are attached. Values set from code
            // do not pass through OnPreferenceChange, so loading the screen does not save the
            // settings again.
            this.FindPreference(ResetToDefaultButtonKey).OnPreferenceClickListener = this;
            transmitPowerPreference.OnPreferenceChangeListener = this;
            readModePreference.OnPreferenceChangeListener = this;
            barcodeOnlyModePreference.OnPreferenceChangeListener = this;
            barcodeOnlyModeForInventoryPreference.OnPreferenceChangeListener = this;
            barcodeOnlyModeForAssociationPreference.OnPreferenceChangeListener = this;
            qAlgorithmPreference.OnPreferenceChangeListener = this;
            qValuePreference.OnPreferenceChangeListener = this;
            querySelectPreference.OnPreferenceChangeListener = this;
            querySessionPreference.OnPreferenceChangeListener = this;
            queryTargetPreference.OnPreferenceChangeListener = this;
            enableFilterPreference.OnPreferenceChangeListener = this;
            selectBankPreference.OnPreferenceChangeListener = this;
            selectDataPreference.OnPreferenceChangeListener = this;
            selectLengthPreference.OnPreferenceChangeListener = this;
            selectOffsetPreference.OnPreferenceChangeListener = this;
            selectActionPreference.OnPreferenceChangeListener = this;
            selectTargetPreference.OnPreferenceChangeListener = this;

            // The stored power is converted back to a slider percentage, and UpdateSummary then
            // converts it forward again to display the power.
            transmitPowerPreference.SetValue(ReaderFactory.Instance.TransmtPowerToPercentage(config.TransmitPower));
            this.UpdateSummary(transmitPowerPreference);
            readModePreference.Checked = config.ControlTagReaderThroughtProgram;
            barcodeOnlyModePreference.Checked = config.ScanBarcodeOnSingleTriggerPull;
            barcodeOnlyModeForInventoryPreference.Checked = config.BarcodeOnlyModeForInventory;
            barcodeOnlyModeForAssociationPreference.Checked = config.BarcodeOnlyModeForAssociation;
            // Int fields are cast to their enum and written as names so they match the list's
            // entry values. An int with no enum name becomes a number string that matches no
            // entry, and UpdateSummary then leaves the summary unchanged.
            qAlgorithmPreference.Value = ((QAlgorithm)config.QAlgorithm).ToString();
            this.UpdateSummary(qAlgorithmPreference);
            qValuePreference.Value = config.QValue.ToString();
            this.UpdateSummary(qValuePreference);
            querySelectPreference.Value = ((QuerySelect)config.QuerySelect).ToString();
            this.UpdateSummary(querySelectPreference);
            querySessionPreference.Value = ((QuerySession)config.QuerySession).ToString();
            this.UpdateSummary(querySessionPreference);
            queryTargetPreference.Value = ((QueryTarget)config.QueryTarget).ToString();
            this.UpdateSummary(queryTargetPreference);
            enableFilterPreference.Checked = config.EnableFilter;
            selectBankPreference.Value = config.Bank.ToString();
            this.UpdateSummary(selectBankPreference);
            // Edit-text preferences use their raw text as the summary.
            selectDataPreference.Summary = selectDataPreference.Text = config.Data;
            selectLengthPreference.Summary = selectLengthPreference.Text = config.Length.ToString();
            selectOffsetPreference.Summary = selectOffsetPreference.Text = config.Offset.ToString();
            selectActionPreference.Value = config.Action.ToString();
            this.UpdateSummary(selectActionPreference);
            selectTargetPreference.Value = config.Target.ToString();
            this.UpdateSummary(selectTargetPreference);
        }

        /// <summary>
        /// Finds the readable entry for a value by its index in the list's parallel entry and
        /// entry-value arrays. With no newValue, the preference's current Value is used. A value
        /// missing from the entry values gives index -1 and leaves the summary as it was.
        /// </summary>
        private void UpdateSummary(ListPreference preference, string newValue = null)
        {
            int index = preference.GetEntryValues().ToList().IndexOf(newValue ?? preference.Value);
            if (index >= 0)
            {
                string entry = preference.GetEntries()[index];

                // ListPreference passes its summary through String.format, so a literal percent
                // sign is doubled to keep it from being read as a format specifier; for example
                // "50%" becomes "50%%" and displays as 50%.
                if (entry.Contains("%"))
                {
                    entry = entry.Replace("%", "%%");
                }

                preference.Summary = entry;
            }
        }

        /// <summary>
        /// The slider percentage is converted to transmit power by the reader factory and shown
        /// with a dB suffix. When newValue is null, the slider's current value is used.
        /// </summary>
        private void UpdateSummary(SliderPreference preference, float? newValue = null)
        {
            var percentage = ReaderFactory.Instance.PercentageToTransmtPower(newValue ?? preference.GetValue());
            preference.Summary = String.Format("{0} dB", percentage);
        }

        private void SaveSettings(DrabeLix.Common.Entities.ReaderSettings configuration)
        {
            this.manager.Save(configuration);
        }

        /// <summary>
        /// Replaces the settings with the defaults for the current reader type, but carries over
        /// transmit power, read mode and the three barcode-only flags from the stored settings, so
        /// only the query and select options actually reset.
        /// </summary>
        private void ResetSettings()
        {
            var originalConfiguration = this.manager.Get(ReaderFactory.Instance.ReaderType);
            var configuration = this.manager.GetDefault(ReaderFactory.Instance.ReaderType);
            configuration.TransmitPower = originalConfiguration.TransmitPower;
            configuration.ScanBarcodeOnSingleTriggerPull = originalConfiguration.ScanBarcodeOnSingleTriggerPull;
            configuration.BarcodeOnlyModeForInventory = originalConfiguration.BarcodeOnlyModeForInventory;
            configuration.BarcodeOnlyModeForAssociation = originalConfiguration.BarcodeOnlyModeForAssociation;
            configuration.ControlTagReaderThroughtProgram = originalConfiguration.ControlTagReaderThroughtProgram;
            this.SaveSettings(configuration);
            // Configure re-reads the settings from the manager, so it must run after the save to
            // show the reset values.
            this.Configure();
        }

        #endregion
    }
}
