// Stand-in for FormsToolkit's InvertedBooleanConverter.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FormsToolkit
{
    public class InvertedBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }
}
