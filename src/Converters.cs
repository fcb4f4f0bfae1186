using System;
using System.Globalization;
using Xamarin.Forms;

namespace Japanese
{
    public class InverseBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }

    public class ToUpper : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString().ToUpper();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    /// <summary>
    /// A set or flag that is on shows as the E button state, off as D.
    /// </summary>
    public class BoolToStringStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (bool)value ? "E" : "D";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (string)value == "E";
    }

    public class AddHashToNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => "#" + value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    /// <summary>
    /// Returns an int: true spans two rows, false one.
    /// </summary>
    public class BoolToIntRowSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (bool)value ? 2 : 1;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    /// <summary>
    /// Card-set names arrive already built by DataManager.GetCardSetWithWordCount as the mode
    /// text and the one-based set number, e.g. "N5-3", "JFBP1-12" or "F1-1", and are shown as they
    /// are on the Cards tab and as the card list title.
    /// </summary>
    public class NumberToAlphabetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    /// <summary>
    /// "Center" or "Start" to the TextAlignment of that name.
    /// </summary>
    public class StringToTextAligmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Enum.Parse(typeof(TextAlignment), (string)value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
