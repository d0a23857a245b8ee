/*
 * Shows the image at the given address; the string must be an absolute URI, or the Uri constructor
 * throws.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Conference.Clients.UI
{
    // The image of a social post.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TweetImagePage : ContentPage
    {
        public TweetImagePage(string image)
        {
            InitializeComponent();
            MainImage.Source = new UriImageSource { Uri = new Uri(image) };
        }
    }
}
