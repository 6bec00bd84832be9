/*
 * Formats a boxed DateTime as its short time string, pattern "t", in the given culture after
 * converting it to local time; null passes through as null.
 */
namespace DrabeLix.Core.Converters
{
    #region using

    using System;
    using System.Globalization;
    using Cirrious.MvvmCross.Converters;

    #endregion

    public class DateTimeToTimeConverter : MvxBaseValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // A non-DateTime value throws at this cast.
            var val = (DateTime)value;
            return val.ToLocalTime().ToString("t", culture);
        }
    }
}
