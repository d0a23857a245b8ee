// Stand-in for Xamarin.Forms' core: bindable objects, the element tree, resources, styles, commands and Device.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms
{
    public class BindableObject
    {
        object context;
        internal bool ownContext;
        readonly List<KeyValuePair<PropertyInfo, string>> bindings = new List<KeyValuePair<PropertyInfo, string>>();
        internal readonly Dictionary<string, object> Attached = new Dictionary<string, object>();

        public object BindingContext
        {
            get => context;
            set { ownContext = value != null; SetContext(value); }
        }

        internal void SetContext(object value)
        {
            if (context is INotifyPropertyChanged old) old.PropertyChanged -= OnContextPropertyChanged;
            context = value;
            if (value is INotifyPropertyChanged now) now.PropertyChanged += OnContextPropertyChanged;
            OnContextPropertyChanged(value, new PropertyChangedEventArgs(null));
            if (this is Element element)
                foreach (var kid in element.LogicalChildren.ToList())
                    if (!kid.ownContext) kid.SetContext(value);
        }

        internal void SetBinding(PropertyInfo target, string path)
        {
            bindings.Add(new KeyValuePair<PropertyInfo, string>(target, path));
            Apply(target, path);
        }

        void OnContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (var binding in bindings.ToList())
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == binding.Value) Apply(binding.Key, binding.Value);
        }

        // One way from the context; no context or no such property leaves the target as it is.
        void Apply(PropertyInfo target, string path)
        {
            // The path names one property, read by reflection. Xamarin.Forms bindings also follow
            // dotted paths and take value converters and binding modes, which this stub lacks.
            var source = context?.GetType().GetProperty(path);
            if (source == null) return;
            var value = source.GetValue(context);
            target.SetValue(this, value is string s ? XamlLoader.Convert(s, target.PropertyType) : value);
        }
    }

    public class Element : BindableObject
    {
        Element parent;
        readonly List<Element> kids = new List<Element>();

        public string StyleId { get; set; }
        public IReadOnlyList<Element> LogicalChildren => kids;

        public Element Parent
        {
            get => parent;
            set
            {
                parent?.kids.Remove(this);
                parent = value;
                value?.kids.Add(this);
                if (!ownContext) SetContext(value?.BindingContext);
            }
        }

        protected T Adopt<T>(T old, T value) where T : Element
        {
            if (old != null) old.Parent = null;
            if (value != null) value.Parent = this;
            return value;
        }
    }

    class ElementCollection<T> : Collection<T> where T : Element
    {
        readonly Element owner;
        public ElementCollection(Element owner) { this.owner = owner; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public class ResourceDictionary : Dictionary<string, object> { }

    [ContentProperty("Setters")]
    public class Style
    {
        public Type TargetType { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal void Apply(BindableObject target)
        {
            foreach (var setter in Setters)
            {
                var property = target.GetType().GetProperty(setter.Property)
                    ?? throw new XamlParseException($"No property {setter.Property} found on {target.GetType().Name}");
                property.SetValue(target, setter.Value is string s ? XamlLoader.Convert(s, property.PropertyType) : setter.Value);
            }
        }
    }

    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class Command : ICommand
    {
        readonly Action<object> execute;

        public Command(Action execute) : this(parameter => execute()) { }
        public Command(Action<object> execute) { this.execute = execute; }

        public event EventHandler CanExecuteChanged { add { } remove { } }
        /// <summary>
        /// Here CanExecute is always true and CanExecuteChanged drops its handlers. Xamarin.Forms'
        /// Command can take a canExecute function and raises CanExecuteChanged through
        /// ChangeCanExecute.
        /// </summary>
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => execute(parameter);
    }

    public static class Device
    {
        public const string iOS = "iOS", Android = "Android", UWP = "UWP";

        // Set by the host, as the phone does.
        public static string RuntimePlatform { get; set; } = Android;

        // The host's browser: the phone opens the address there.
        public static Action<Uri> UriOpener { get; set; }

        public static void OpenUri(Uri uri) => UriOpener?.Invoke(uri);
    }

    // The implementations that the platform project registers; Get gives one instance of the registered
    // implementation of T, or null where none is registered.
    public static class DependencyService
    {
        static readonly Dictionary<Type, object> implementations = new Dictionary<Type, object>();

        /// <summary>
        /// Only types passed to Register are found here; Xamarin.Forms also finds implementations
        /// named by Dependency assembly attributes.
        /// </summary>
        public static void Register<T>() where T : class
        {
            if (!implementations.ContainsKey(typeof(T))) implementations[typeof(T)] = null;
        }

        public static T Get<T>() where T : class
        {
            var type = implementations.Keys.FirstOrDefault(typeof(T).IsAssignableFrom);
            if (type == null) return null;
            return (T)(implementations[type] ?? (implementations[type] = Activator.CreateInstance(type)));
        }
    }
}
