/*
 * Supplies tag-reader settings for a given ReaderType by combining a stored ReaderSettings row
 * with built-in defaults. Get reads the first stored row. It falls back to GetDefault when no row
 * exists or any exception occurs. When the stored row was saved for a different reader type, the
 * values specific to the requested type are applied to it in memory only. GetDefault fills in the
 * common values and then calls SetSpecificSettingsForDevice, which alone sets ReaderType, transmit
 * power and the Q values.
 */
using System;
using System.Linq;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
    public class ReaderSettingsManager : DrabeLixManagerBase
    {
        public ReaderSettings Get(ReaderType readerType)
        {
            try
            {
                ReaderSettings results;

                lock (Locker)
                {
                    using (var connection = GetConnection())
                    {
                        // Only the first row is read, whatever ReaderType it holds.
                        results = connection.Table<ReaderSettings>().FirstOrDefault();
                    }
                }

                if (results == null)
                {
                    return GetDefault(readerType);
                }

                if (results.ReaderType != readerType)
                {
                    // These changes apply only to the returned object and are not written back.
                    // Call Save to persist them.
                    SetSpecificSettingsForDevice(results, readerType);
                    return results;
                }

                return results;
            }
            catch (Exception)
            {
                // Any exception, including a connection failure, ends in the default settings, and
                // nothing is logged.
                return GetDefault(readerType);
            }
        }

        public void Save(ReaderSettings settings)
        {
            if (settings != null)
            {
                // Get never returns null, so an ID is always copied. It comes from the stored row,
                // or from a default object when the table is empty or the read fails.
                var current = Get(settings.ReaderType);
                if (current != null)
                {
                    settings.ID = current.ID;
                }

                SaveItem(settings);
            }
        }

        public bool GetTriggerPullModeForAssociation(ReaderType readerType)
        {
            var settings = Get(readerType) ?? GetDefault(readerType);
            return settings.BarcodeOnlyModeForAssociation;
        }

        public bool GetTriggerPullModeForInventory(ReaderType readerType)
        {
            var settings = Get(readerType) ?? GetDefault(readerType);
            return settings.BarcodeOnlyModeForInventory;
        }

        public ReaderSettings GetDefault(ReaderType readerType)
        {
            var settings = new ReaderSettings();
            // ReaderType stays None unless SetSpecificSettingsForDevice recognises readerType. For
            // example, GetDefault(ReaderType.AsReader) ends with ReaderType AsReader,
            // TransmitPower 30 and QValue 4. Any other unlisted type keeps None and gets no power
            // or Q values.
            settings.ReaderType = ReaderType.None;
            settings.BarcodeOnlyModeForAssociation = true;
            settings.BarcodeOnlyModeForInventory = false;
            settings.ScanBarcodeOnSingleTriggerPull = false;

            settings.QuerySession = 1;
            settings.QuerySelect = 1;
            settings.ControlTagReaderThroughtProgram = false;
            settings.EnableFilter = true;
            settings.Target = Plugins.TagReader.Enums.SelectTarget.S0;
            settings.Action = Plugins.TagReader.Enums.SelectAction.DeassertSetB_AssertSetA;
            settings.StoredMode = false;
            settings.ReportMode = false;
            settings.ContinuousMode = true;
            settings.OperationTime = 0;
            settings.InventoryTime = 100;
            settings.IdleTime = 0;
            settings.SleepTime = 300;
            settings.AutoOffTime = 1800;
            settings.BuzzerState = Plugins.AsTagReader.Enums.BuzzerState.Low;
            settings.VibratorState = Plugins.AsTagReader.Enums.VibratorState.On;
            settings.RssiClose = -40;
            settings.RssiNear = -55;
            settings.RssiFar = -72;

            SetSpecificSettingsForDevice(settings, readerType);

            return settings;
        }

        private void SetSpecificSettingsForDevice(ReaderSettings settings, ReaderType readerType)
        {
            switch (readerType)
            {
                case ReaderType.AsReader:
                    settings.ReaderType = readerType;
                    settings.TransmitPower = 30;// 30dbm
                    settings.QValue = 4;
                    settings.QueryTarget = 3;// B
                    settings.QAlgorithm = 2;// dynamic Q
                    break;
                case ReaderType.CYNENIAReader:
                    settings.ReaderType = readerType;
                    settings.TransmitPower = 29;
                    settings.QValue = 1;  
                    settings.QueryTarget = 2; // A
                    settings.QAlgorithm = 1;// fixed Q
                    break;
                // Any other reader type leaves the object untouched, including its ReaderType.
                default:
                    break;
            }
        }
    }
}
