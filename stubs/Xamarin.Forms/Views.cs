// Stand-in for Xamarin.Forms' views, layouts, cells and gestures: their properties and events, no drawing.
// The Send… methods are how the host relays a tap, a click, a list row tap and a pinch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class VisualElement : Element
    {
        Style style;

        public bool IsVisible { get; set; } = true;
        public Color BackgroundColor { get; set; }
        public double HeightRequest { get; set; } = -1;
        public double Scale { get; set; } = 1;
        public ResourceDictionary Resources { get; set; }

        public Style Style
        {
            get => style;
            set { style = value; value?.Apply(this); }
        }
    }

    public class View : VisualElement
    {
        /// <summary>
        /// Both options default to Start here, because that is the default struct value;
        /// Xamarin.Forms views default to Fill.
        /// </summary>
        public LayoutOptions HorizontalOptions { get; set; }
        public LayoutOptions VerticalOptions { get; set; }
        public IList<GestureRecognizer> GestureRecognizers { get; } = new List<GestureRecognizer>();
    }

    public class Layout : View
    {
        public Thickness Padding { get; set; }
    }

    [ContentProperty("Children")]
    public class Layout<T> : Layout where T : View
    {
        public Layout() { Children = new ElementCollection<T>(this); }
        public IList<T> Children { get; }
    }

    public class StackLayout : Layout<View>
    {
        public double Spacing { get; set; }
    }

    public class AbsoluteLayout : Layout<View> { }

    public class Grid : Layout<View>
    {
        public IList<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public IList<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public static void SetRow(BindableObject view, int value) => view.Attached["Grid.Row"] = value;
        public static void SetRowSpan(BindableObject view, int value) => view.Attached["Grid.RowSpan"] = value;
        public static void SetColumn(BindableObject view, int value) => view.Attached["Grid.Column"] = value;
    }

    public class RowDefinition
    {
        public GridLength Height { get; set; }
    }

    public class ColumnDefinition
    {
        public GridLength Width { get; set; }
    }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        View content;
        public View Content { get => content; set => content = Adopt(content, value); }
    }

    [ContentProperty("Content")]
    public class ScrollView : Layout
    {
        View content;
        public View Content { get => content; set => content = Adopt(content, value); }
    }

    public class Label : View
    {
        public string Text { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public string FontFamily { get; set; }
        public TextAlignment XAlign { get; set; }
        public TextAlignment VerticalTextAlignment { get; set; }
        public LineBreakMode LineBreakMode { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public Color TextColor { get; set; }
        public FontAttributes FontAttributes { get; set; }
        public double BorderWidth { get; set; }
        public Color BorderColor { get; set; }

        public event EventHandler Clicked;

        public void SendClicked() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public class Entry : View
    {
        public string Text { get; set; }
        public string Placeholder { get; set; }
    }

    public class ActivityIndicator : View
    {
        public bool IsRunning { get; set; }
        public Color Color { get; set; }
    }

    public class Image : View
    {
        ImageSource source;
        public ImageSource Source { get => source; set => source = Adopt(source, value); }
        public Aspect Aspect { get; set; }
    }

    public abstract class ImageSource : Element { }

    public class FileImageSource : ImageSource
    {
        public string File { get; set; }
        public override string ToString() => File;
    }

    public class UriImageSource : ImageSource
    {
        public Uri Uri { get; set; }
        public TimeSpan CacheValidity { get; set; }
        public bool CachingEnabled { get; set; }
        public override string ToString() => Uri?.ToString();
    }

    public class DataTemplate
    {
        readonly Func<object> create;
        public DataTemplate(Func<object> create) { this.create = create; }
        public object CreateContent() => create();
    }

    public class Cell : Element { }

    public class TextCell : Cell
    {
        public string Text { get; set; }
        public string Detail { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View view;
        public View View { get => view; set => view = Adopt(view, value); }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item) { Group = group; Item = item; }
        public object Group { get; }
        public object Item { get; }
    }

    // Rows are the cells that the templates make for the items, group headers first where grouping is on.
    public class ListView : View
    {
        IEnumerable itemsSource;
        DataTemplate itemTemplate, groupHeaderTemplate;

        /// <summary>
        /// Rows are rebuilt only when ItemsSource or a template is assigned. Later changes inside
        /// the collection, or to IsGroupingEnabled, leave the rows as they are, unlike
        /// Xamarin.Forms, which follows INotifyCollectionChanged.
        /// </summary>
        public IEnumerable ItemsSource { get => itemsSource; set { itemsSource = value; Realize(); } }
        public DataTemplate ItemTemplate { get => itemTemplate; set { itemTemplate = value; Realize(); } }
        public DataTemplate GroupHeaderTemplate { get => groupHeaderTemplate; set { groupHeaderTemplate = value; Realize(); } }
        public bool IsGroupingEnabled { get; set; }
        public int RowHeight { get; set; }
        public Color SeparatorColor { get; set; }
        public object SelectedItem { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        void Realize()
        {
            foreach (var row in LogicalChildren.ToList()) row.Parent = null;
            if (itemsSource == null || itemTemplate == null) return;
            foreach (var item in itemsSource)
            {
                if (!IsGroupingEnabled)
                {
                    AddRow(itemTemplate, item);
                    continue;
                }
                AddRow(groupHeaderTemplate, item);
                foreach (var groupItem in (IEnumerable)item) AddRow(itemTemplate, groupItem);
            }
        }

        void AddRow(DataTemplate template, object item)
        {
            if (!(template?.CreateContent() is Cell cell)) return;
            cell.BindingContext = item;
            cell.Parent = this;
        }

        public void SendItemTapped(Cell cell)
        {
            SelectedItem = cell.BindingContext;
            if (cell is TextCell text) text.Command?.Execute(text.CommandParameter);
            // Group is always null here; Xamarin.Forms passes the tapped item's group when
            // grouping is on.
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, cell.BindingContext));
        }
    }

    public abstract class GestureRecognizer { }

    public class TapGestureRecognizer : GestureRecognizer
    {
        public ICommand Command { get; set; }
        public event EventHandler Tapped;

        public void SendTapped(View sender)
        {
            // Command always gets null here, since this recognizer has no CommandParameter;
            // Xamarin.Forms passes CommandParameter.
            Command?.Execute(null);
            Tapped?.Invoke(sender, EventArgs.Empty);
        }
    }

    public class PinchGestureUpdatedEventArgs : EventArgs
    {
        public PinchGestureUpdatedEventArgs(GestureStatus status, double scale) { Status = status; Scale = scale; }
        public GestureStatus Status { get; }
        public double Scale { get; }
    }

    public class PinchGestureRecognizer : GestureRecognizer
    {
        public event EventHandler<PinchGestureUpdatedEventArgs> PinchUpdated;

        public void SendPinchUpdated(View sender, GestureStatus status, double scale = 1) =>
            PinchUpdated?.Invoke(sender, new PinchGestureUpdatedEventArgs(status, scale));
    }
}
