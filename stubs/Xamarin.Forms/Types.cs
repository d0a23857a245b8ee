// Stand-in for Xamarin.Forms' value types and enumerations that the app's XAML names.
using System.Globalization;

namespace Xamarin.Forms
{
    public struct Color
    {
        public Color(double r, double g, double b, double a = 1)
        {
            R = r; G = g; B = b; A = a;
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }

        public static readonly Color White = new Color(1, 1, 1), Black = new Color(0, 0, 0), Transparent = new Color(0, 0, 0, 0);

        // #RGB, #RRGGBB or #AARRGGBB
        public static Color FromHex(string hex)
        {
            // Four digits are not expanded here, so "#F00F" reads as opaque with red 0, green F0
            // and blue 0F. Xamarin.Forms reads four digits as #ARGB.
            var digits = hex.TrimStart('#');
            if (digits.Length == 3) digits = string.Concat(digits[0], digits[0], digits[1], digits[1], digits[2], digits[2]);
            var value = uint.Parse(digits, NumberStyles.HexNumber);
            var alpha = digits.Length == 8 ? (value >> 24) / 255.0 : 1;
            return new Color((value >> 16 & 0xFF) / 255.0, (value >> 8 & 0xFF) / 255.0, (value & 0xFF) / 255.0, alpha);
        }
    }

    public struct Thickness
    {
        public Thickness(double uniform) : this(uniform, uniform) { }
        public Thickness(double horizontal, double vertical) : this(horizontal, vertical, horizontal, vertical) { }
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands)
        {
            Alignment = alignment; Expands = expands;
        }

        public LayoutAlignment Alignment { get; }
        public bool Expands { get; }

        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false),
            FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
    }

    public enum GridUnitType { Absolute, Star, Auto }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type = GridUnitType.Absolute)
        {
            Value = value; GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }

        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
    }

    public enum TextAlignment { Start, Center, End }

    public enum LineBreakMode { NoWrap, WordWrap }

    public enum FontAttributes { None, Bold, Italic }

    public enum Aspect { AspectFit, AspectFill, Fill }

    public enum GestureStatus { Started, Running, Completed, Canceled }
}
