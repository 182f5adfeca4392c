using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace OnboardMemoryManager.Components
{
    /// <summary>
    /// Values, in order: the override text, Minimum and Value. Shows the override text while
    /// Value is at Minimum and the override is not empty, else the value.
    /// </summary>
    public class MinimumValueDisplayOverrideConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string displayOverride = values[0] as string;
            if (values[1] is double minimum && values[2] is double value)
            {
                return value == minimum && !string.IsNullOrEmpty(displayOverride) ? displayOverride : value.ToString(culture);
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Typed text becomes the Value; the override text and Minimum are left alone, and so is
        /// the Value when the text is no number.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            object newValue = double.TryParse(value as string, NumberStyles.Float, culture, out double parsed) ? parsed : Binding.DoNothing;
            return new[] { Binding.DoNothing, Binding.DoNothing, newValue };
        }
    }
}
