// Stand-in for Xamarin.Forms' XAML loader: builds an object from its embedded .xaml at run time.
// Elements, attributes, property elements, content properties, attached properties, x:Key resources,
// StaticResource, DynamicResource, Binding, Style, OnPlatform, x:TypeArguments, event handlers, DataTemplate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    /// <summary>
    /// Only Compile exists here, with value zero; Xamarin.Forms also defines Skip, and there the
    /// two options are distinct bit flags.
    /// </summary>
    public enum XamlCompilationOptions { Compile }

    /// <summary>
    /// This attribute may go only on classes here, whereas Xamarin.Forms also allows it on
    /// assemblies and modules.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions options) { XamlCompilationOptions = options; }
        public XamlCompilationOptions XamlCompilationOptions { get; }
    }

    /// <summary>
    /// Carries only a message in this stub, with any line and column put into the text by Fail; the
    /// Xamarin.Forms exception also keeps the position as XmlInfo.
    /// </summary>
    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
    }

    public class XamlLoader
    {
        const string X = "http://schemas.microsoft.com/winfx/2009/xaml";
        const string Forms = "http://xamarin.com/schemas/2014/forms";
        static readonly object Unset = new object();
        /// <summary>
        /// Named font sizes are fixed numbers here for every platform and element, unlike
        /// Xamarin.Forms, whose sizes come from the platform through Device.GetNamedSize.
        /// </summary>
        static readonly Dictionary<string, double> NamedSizes = new Dictionary<string, double>
        {
            ["Micro"] = 10, ["Small"] = 14, ["Default"] = 17, ["Medium"] = 17, ["Large"] = 22
        };

        readonly object root;
        readonly List<object> path;
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        XamlLoader(object root, IEnumerable<object> path)
        {
            this.root = root;
            this.path = path.ToList();
        }

        // Fills root from the embedded resource of its assembly; gives the x:Name objects by name.
        public static IReadOnlyDictionary<string, object> Load(object root, string resource)
        {
            var stream = root.GetType().Assembly.GetManifestResourceStream(resource)
                ?? throw new XamlParseException($"No embedded resource {resource}");
            var loader = new XamlLoader(root, Enumerable.Empty<object>());
            try
            {
                using (stream) loader.Fill(root, XDocument.Load(stream, LoadOptions.SetLineInfo).Root);
            }
            catch (XamlParseException e)
            {
                throw new XamlParseException($"{resource}: {e.Message}");
            }
            return loader.names;
        }

        static XamlParseException Fail(XObject at, string message) =>
            new XamlParseException(at is IXmlLineInfo info && info.HasLineInfo()
                ? $"Position {info.LineNumber}:{info.LinePosition}. {message}" : message);

        object Create(XElement e)
        {
            if (e.Name == XName.Get("OnPlatform", Forms)) return OnPlatform(e);
            var type = TypeOf(e.Name, e);
            if (type == typeof(DataTemplate))
            {
                var content = e.Elements().Single();
                var scope = path.ToList();
                return new DataTemplate(() => new XamlLoader(root, scope).Create(content));
            }
            if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value)) return Convert(e.Value.Trim(), type, e);
            var obj = Activator.CreateInstance(type);
            Fill(obj, e);
            return obj;
        }

        void Fill(object obj, XElement e)
        {
            path.Add(obj);
            var resources = e.Elements().Where(c => c.Name.LocalName.EndsWith(".Resources")).ToList();
            foreach (var child in resources) Child(obj, child);
            foreach (var a in e.Attributes().OrderBy(a => a.Name.LocalName != "Style"))
            {
                if (a.IsNamespaceDeclaration) continue;
                if (a.Name.Namespace == X)
                {
                    if (a.Name.LocalName == "Name") names[a.Value] = obj;
                    continue;
                }
                var name = a.Name.LocalName;
                var dot = name.IndexOf('.');
                if (dot < 0) Set(obj, name, Value(a.Value, a), a);
                else Attached(obj, TypeOf(e.GetDefaultNamespace() + name.Substring(0, dot), a), name.Substring(dot + 1), a);
            }
            foreach (var child in e.Elements().Except(resources)) Child(obj, child);
            path.RemoveAt(path.Count - 1);
        }

        void Child(object obj, XElement c)
        {
            var dot = c.Name.LocalName.IndexOf('.');
            if (dot > 0)
            {
                foreach (var v in c.Elements()) Set(obj, c.Name.LocalName.Substring(dot + 1), Create(v), v);
                return;
            }
            var value = Create(c);
            if (obj is ResourceDictionary dictionary)
            {
                dictionary[(string)c.Attribute(XName.Get("Key", X)) ?? throw Fail(c, "A resource needs an x:Key")] = value;
                return;
            }
            var content = obj.GetType().GetCustomAttribute<ContentPropertyAttribute>()
                ?? throw Fail(c, $"{obj.GetType().Name} has no content property for {c.Name.LocalName}");
            Set(obj, content.Name, value, c);
        }

        void Set(object obj, string name, object value, XObject at)
        {
            if (value == Unset) return;
            var type = obj.GetType();
            var property = type.GetProperty(name);
            if (property == null)
            {
                var ev = type.GetEvent(name)
                    ?? throw Fail(at, $"No property, bindable property, or event found for '{name}' on {type.Name}");
                var handler = root.GetType().GetMethod((string)value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? throw Fail(at, $"No method {value} found on {root.GetType().Name} for event {name}");
                ev.AddEventHandler(obj, Delegate.CreateDelegate(ev.EventHandlerType, root, handler));
                return;
            }
            if (value is Binding binding)
            {
                ((BindableObject)obj).SetBinding(property, binding.Path);
                return;
            }
            if (!property.CanWrite && property.GetValue(obj) is IList list)
            {
                list.Add(value);
                return;
            }
            if (value is string s)
                value = property.PropertyType == typeof(Type) ? TypeOf(Parse(s, at), at) : Convert(s, property.PropertyType, at);
            property.SetValue(obj, value);
        }

        void Attached(object obj, Type owner, string name, XAttribute a)
        {
            var setter = owner.GetMethod("Set" + name, BindingFlags.Public | BindingFlags.Static)
                ?? throw Fail(a, $"No attached property {owner.Name}.{name}");
            var value = Value(a.Value, a);
            if (value is string s) value = Convert(s, setter.GetParameters()[1].ParameterType, a);
            setter.Invoke(null, new[] { obj, value });
        }

        object OnPlatform(XElement e)
        {
            var type = TypeOf(Parse((string)e.Attribute(XName.Get("TypeArguments", X)) ?? "x:String", e), e);
            var platform = Device.RuntimePlatform;
            var raw = (string)e.Attribute(platform);
            foreach (var on in e.Elements(XName.Get("On", Forms)))
                if (((string)on.Attribute("Platform") ?? "").Split(',').Any(p => p.Trim() == platform))
                    raw = (string)on.Attribute("Value");
            if (raw == null) return Unset;
            var value = Value(raw, e);
            return value is string s ? Convert(s, type, e) : value;
        }

        // Markup extensions: {Binding Path}, {StaticResource Key}, {DynamicResource Key}.
        object Value(string raw, XObject at)
        {
            if (!raw.StartsWith("{")) return raw;
            if (raw.StartsWith("{}")) return raw.Substring(2);
            var body = raw.Trim('{', '}').Trim();
            var space = body.IndexOf(' ');
            var extension = space < 0 ? body : body.Substring(0, space);
            var argument = space < 0 ? "" : body.Substring(space + 1).Trim();
            switch (extension)
            {
                case "Binding":
                    // The whole text after Binding becomes the path in this stub, so "{Binding
                    // Name, Mode=TwoWay}" gives the path "Name, Mode=TwoWay", whereas
                    // Xamarin.Forms parses Mode, Converter and the other settings.
                    return new Binding(argument.StartsWith("Path=") ? argument.Substring(5) : argument);
                case "StaticResource":
                    return Resource(argument) ?? throw Fail(at, $"StaticResource not found for key {argument}");
                case "DynamicResource":
                    // A dynamic resource is looked up once while loading, and a missing key leaves
                    // the property untouched; in Xamarin.Forms the property keeps following the
                    // key and changes when the resource is later added or replaced.
                    return Resource(argument) ?? Unset;
                default:
                    throw Fail(at, $"Markup extension {extension} not found");
            }
        }

        // Up the parents being built, then the application's resources.
        object Resource(string key)
        {
            var dictionaries = path.AsEnumerable().Reverse()
                .Select(o => o as ResourceDictionary ?? (o as VisualElement)?.Resources ?? (o as Application)?.Resources)
                .Concat(new[] { Application.Current?.Resources });
            foreach (var dictionary in dictionaries)
                if (dictionary != null && dictionary.TryGetValue(key, out var value)) return value;
            return null;
        }

        static XName Parse(string prefixed, XObject at)
        {
            var element = at as XElement ?? at.Parent;
            var colon = prefixed.IndexOf(':');
            if (colon < 0) return element.GetDefaultNamespace() + prefixed;
            var ns = element.GetNamespaceOfPrefix(prefixed.Substring(0, colon)) ?? throw Fail(at, $"Undeclared prefix in {prefixed}");
            return ns + prefixed.Substring(colon + 1);
        }

        Type TypeOf(XName name, XObject at)
        {
            var ns = name.NamespaceName;
            Type type = null;
            if (ns == X)
                type = new[] { typeof(double), typeof(string), typeof(bool), typeof(int) }.FirstOrDefault(t => t.Name == name.LocalName);
            else if (ns == Forms)
                type = typeof(Element).Assembly.GetType("Xamarin.Forms." + name.LocalName);
            else if (ns.StartsWith("clr-namespace:"))
            {
                var parts = ns.Substring("clr-namespace:".Length).Split(';');
                try
                {
                    var assembly = parts.Length > 1 ? Assembly.Load(new AssemblyName(parts[1].Substring("assembly=".Length))) : root.GetType().Assembly;
                    type = assembly.GetType(parts[0] + "." + name.LocalName);
                }
                catch (IOException) { }
            }
            return type ?? throw Fail(at, $"Type {name.LocalName} not found in xmlns {ns}");
        }

        // The conversions from attribute text that the app's XAML needs.
        internal static object Convert(string s, Type type, XObject at = null)
        {
            try
            {
                if (type == typeof(string) || type == typeof(object)) return s;
                if (type == typeof(double) && NamedSizes.TryGetValue(s, out var size)) return size;
                if (type == typeof(Color) && s.StartsWith("#")) return Color.FromHex(s);
                if (type == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
                if (type == typeof(ImageSource))
                    return Uri.TryCreate(s, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http")
                        ? new UriImageSource { Uri = uri } : (ImageSource)new FileImageSource { File = s };
                if (type == typeof(Thickness))
                {
                    var n = s.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                    return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
                }
                if (type == typeof(GridLength))
                {
                    if (s.Equals("auto", StringComparison.OrdinalIgnoreCase)) return GridLength.Auto;
                    return s.EndsWith("*")
                        ? new GridLength(s == "*" ? 1 : double.Parse(s.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star)
                        : new GridLength(double.Parse(s, CultureInfo.InvariantCulture));
                }
                var named = type.GetField(s, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
                if (named != null && type.IsInstanceOfType(named)) return named;
                return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(s);
            }
            catch (Exception e) when (!(e is XamlParseException))
            {
                throw Fail(at, $"Cannot convert \"{s}\" into {type.Name}");
            }
        }
    }

    class Binding
    {
        public Binding(string path) { Path = path; }
        public string Path { get; }
    }
}
