/*
 * A one-way binding converter. A DateTime becomes Humanizer text in the binding's culture; any
 * other value, null included, gives an empty string. Converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using Humanizer;
using Xamarin.Forms;

namespace Conference.Clients.UI
{
    // A date as humanized text, such as "2 hours ago".
    public class HumanizeDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is DateTime date ? date.Humanize(culture: culture) : string.Empty;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
