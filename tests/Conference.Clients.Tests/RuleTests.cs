/*
 * Checks three rules through the host: the XAML loader fails with messages naming an unknown
 * element, attribute or static resource but accepts a missing dynamic resource; the conference
 * cards hide once an event lies ahead; and only a new email forces the feed to refresh.
 */
using System;
using Conference.Clients.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xunit;

namespace Conference.Clients.Tests
{
    public class RuleTests : HostTest
    {
        /// <summary>
        /// An empty page that each XAML file in this test is loaded into.
        /// </summary>
        class Probe : ContentPage { }

        [Fact]
        public void XamlThatNamesWhatDoesNotExistFailsNamingIt()
        {
            Start();
            Assert.Contains("Type Lable not found", Assert.Throws<XamlParseException>(() => XamlLoader.Load(new Probe(), "UnknownElement.xaml")).Message);
            Assert.Contains("'Txet'", Assert.Throws<XamlParseException>(() => XamlLoader.Load(new Probe(), "UnknownAttribute.xaml")).Message);
            Assert.Contains("StaticResource not found for key Missing",
                Assert.Throws<XamlParseException>(() => XamlLoader.Load(new Probe(), "MissingStaticResource.xaml")).Message);

            var page = new Probe();
            XamlLoader.Load(page, "MissingDynamicResource.xaml");
            // A missing dynamic resource throws nothing, and the label still gets its text.
            Assert.Equal("Hola", ((Label)page.Content).Text);
        }

        [Fact]
        public void TheConferenceCardsHideOnceAnEventIsStillAhead()
        {
            StartOnTabs();
            var feed = (FeedViewModel)Phone.Shown.BindingContext;
            // NoSessions starts true, so the cards show; adding an event a day ahead must take the
            // first card's title off the printed screen.
            Assert.True(feed.NoSessions);
            feed.Sessions.Add(new Event { Title = "Foro", Start = DateTime.Now.AddDays(1) });
            Assert.DoesNotContain("Foro de Educación Aeroespacial", Phone.Screen());
        }

        [Fact]
        public void TheFeedRefreshesWhenTheEmailChanges()
        {
            StartOnTabs();
            var feed = (FeedViewModel)Phone.Shown.BindingContext;
            // Setting the next forced refresh to the far future makes a forced refresh visible:
            // switching tabs away and back must leave it as set, while signing in again with
            // another email must bring it earlier.
            feed.NextForceRefresh = DateTime.MaxValue;
            Run("tab Eventos", "tab Conferencias");
            Assert.Equal(DateTime.MaxValue, feed.NextForceRefresh);

            Run("tab Cerrar sesión", "tap Salir", "type luis@example.com", "tap Entrar", "tab Conferencias");
            Assert.True(feed.NextForceRefresh < DateTime.MaxValue);
        }
    }
}
