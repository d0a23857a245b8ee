using System;
using Xamarin.Forms;

namespace Conference.Clients.UI
{
    // The card that holds each block of a page.
    public class CardView : ContentView
    {
    }

    public class AlwaysScrollView : ScrollView
    {
    }

    // The title of a section.
    public class LabelSection : Label
    {
    }

    public class HeaderDivider : View
    {
        public HeaderDivider()
        {
            HeightRequest = 1;
        }
    }

    public class FooterDivider : View
    {
        public FooterDivider()
        {
            HeightRequest = 1;
        }
    }

    // A list that shows all its rows; the page sizes it from RowHeight.
    public class NonScrollableListView : ListView
    {
    }

    // Zooms its content on a pinch, from its own size up to four times it.
    public class PinchToZoomContainer : ContentView
    {
        const double MinScale = 1, MaxScale = 4;
        double startScale = 1;

        public PinchToZoomContainer()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);
        }

        void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (Content == null) return;
            if (e.Status == GestureStatus.Started)
                startScale = Content.Scale;
            else if (e.Status == GestureStatus.Running)
                Content.Scale = Math.Max(MinScale, Math.Min(MaxScale, startScale * e.Scale));
        }
    }
}
