/*
 * Stores and reads the inventory start time as a settings string in the .NET "u" pattern, the
 * universal sortable form ending in Z. Both directions use the invariant culture so they agree.
 */
using System;
using System.Globalization;
using DrabeLix.Common.Managers;

namespace DrabeLix.Common.Managers
{
    public class InventoryTimeManager
    {
        private const string StartDateFormat = "u";

        #region GetStartDate

        public DateTime GetStartDate()
        {
            try
            {
                var dateTime = new SettingsManager().GetValue(DrabeLix.Common.Configuration.Enums.InventorySettingsTypes.InventoryStartDateTime);

                // Any failure, including a missing or malformed setting, yields DateTime.MinValue
                // instead of an exception.
                var newDate = DateTime.ParseExact(dateTime,
                                    StartDateFormat, CultureInfo.InvariantCulture);
                return newDate;
            }
            catch
            {
                return DateTime.MinValue;
            }
           
        }
        #endregion

        #region SetStartDate

        public void SetStartDate(DateTime value)
        {
            // The "u" pattern formats the value as given, without converting it to UTC, so the
            // stored text carries the value's own clock time.
            var dateSerialized = value.ToString(StartDateFormat,
                                    CultureInfo.InvariantCulture);

            new SettingsManager().SetValue(DrabeLix.Common.Configuration.Enums.InventorySettingsTypes.InventoryStartDateTime, dateSerialized);            
        }

        #endregion
    }
}
