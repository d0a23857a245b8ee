/*
 * Walks the app as a user would, from the welcome and login through every tab and the pages they
 * open, and checks both what the host prints and the view models and settings behind it. Most
 * checks compare printed lines, by position or as text, so a change to titles, order or the host's
 * printing can break them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Conference.Clients.Portable;
using Conference.Clients.UI;
using FormsToolkit;
using Host;
using Refractored.XamForms.PullToRefresh;
using Xamarin.Forms;
using Xunit;

namespace Conference.Clients.Tests
{
    public class UserFlowTests : HostTest
    {
        [Fact]
        public void StartShowsTheWelcomeAndOnlyAFirstRunAsksForTheEmail()
        {
            // Restart without Start leaves FirstRun as fresh Properties give it, and this first
            // launch asks for the email after the welcome.
            Restart();
            var welcome = Phone.Screen();
            Assert.StartsWith("== ¿Cómo llegar al evento? ==\n(image general.png)\nAntes permítanme", welcome);
            Assert.EndsWith("[Aceptar]\n", welcome);
            Run("tap Aceptar", "type ana@example.com", "tap Entrar");

            // The new app reads the same Properties file, where the login left FirstRun false, so
            // Aceptar leads straight to the tabs with Conferencias selected.
            Restart();
            Assert.StartsWith("== Conferencias ==\ntabs: *Conferencias | Eventos | Exhibición aérea | Pabellones | Lugar de encuentro | Aviso de privacidad | Cerrar sesión\n",
                Run("tap Aceptar"));
            Run("tab Cerrar sesión", "tap Salir");

            // Salir marked a first run again, so the next start asks for the email once more.
            Restart();
            Assert.StartsWith("== Iniciar sesión ==", Run("tap Aceptar"));
        }

        [Fact]
        public void LoginWantsAnEmailAndKeepsIt()
        {
            Start(firstRun: true);
            Run("tap Aceptar");
            // Entrar with an empty entry prints an alert and stays on the login page.
            var refused = Run("tap Entrar");
            Assert.StartsWith("! Iniciar sesión: Escriba su correo electrónico. [OK]\n== Iniciar sesión ==", refused);

            Run("type ana@example.com", "tap Entrar");
            Assert.StartsWith("== Conferencias ==", Phone.Screen());
            Assert.Equal("ana@example.com", Settings.Current.Email);
            Assert.False(Settings.Current.FirstRun);
        }

        [Fact]
        public void EachConferenceCardOpensItsDetailsInSpanishAndEnglish()
        {
            StartOnTabs();
            // Keys must match the card text exactly, since tap finds what to touch by its printed
            // text; values are the English titles the details page prints.
            var titles = new Dictionary<string, string>
            {
                ["Foro de Educación Aeroespacial"] = "Aerospace Education Forum",
                ["Ciclo de Conferencias Técnicas"] = "Cycle of Technical Conferences",
                ["Seminario de Inversión Extrajera"] = "Foreign Investment Seminar",
                ["Cumbre de Rectores"] = "Rectors Summit",
                ["Cumbre Aeroespacial"] = "Aerospace Summit",
                ["Seminario de Migración"] = "Migration Seminar",
                ["EMEXFRA"] = "EMEXFRA",
                ["Seminario de seguridad del colegio de pilotos"] = "Safety Seminar from the School of Pilots",
                ["Congreso de Mujeres Líderes en el Sector Aeroespacial"] = "Congress of Women Leaders in the Aerospace Sector"
            };
            foreach (var title in titles)
            {
                var details = Run("tap " + title.Key).Split('\n');
                Assert.Equal("== Detalles de Conferencia ==", details[0]);
                Assert.Equal(title.Key, details[2]);
                Assert.Equal(title.Value, details[4]);
                // Popping the details page returns to Conferencias, where the next card is tapped.
                Run("back");
            }
        }

        [Fact]
        public void TheFeedLoadsOnShowingOnAPullOnResumeAndOnUWPsRefresh()
        {
            // UWP is used because of the Refresh toolbar item tapped at the end.
            StartOnTabs(Device.UWP);
            var feed = (FeedViewModel)Phone.Shown.BindingContext;
            // Showing the feed has already loaded it: three tweets, dated 24, 24 and 23 in that
            // order, and the day's notification.
            Assert.Equal(new[] { 24, 24, 23 }, feed.Tweets.Select(t => t.Date.Day));
            Assert.Equal("La exhibición aérea del día comienza a las 11:00.", feed.Notification.Text);

            feed.Tweets.Clear();
            // The pull is driven through the layout's RefreshCommand; it must reload the tweets,
            // set the next forced refresh in the future and end with IsRefreshing false.
            var pull = Phone.Visible(Phone.Shown).OfType<PullToRefreshLayout>().Single();
            pull.RefreshCommand.Execute(null);
            Assert.Equal(3, feed.Tweets.Count);
            Assert.True(feed.NextForceRefresh > DateTime.UtcNow);
            Assert.False(pull.IsRefreshing);

            feed.Tweets.Clear();
            feed.Notification = null;
            // resume reaches App.SendResume, which must reload both the tweets and the
            // notification cleared above.
            Run("resume");
            Assert.Equal(3, feed.Tweets.Count);
            Assert.NotNull(feed.Notification);

            feed.Tweets.Clear();
            Assert.Equal("[Refresh]", Run("tap Refresh").Split('\n')[2]);
            Assert.Equal(3, feed.Tweets.Count);
        }

        [Fact]
        public void AnImageMessageWhileConferenciasShowsOpensTheImageAndLogsTheView()
        {
            StartOnTabs();
            Run("tab Eventos", "tab Conferencias");
            const string image = "https://drariria.example/social/bienvenida.jpg";
            var log = new StringWriter();
            var console = Console.Out;
            // Console is redirected so the view log can be checked; the finally block restores the
            // writer even if sending throws, since later tests share Console.
            Console.SetOut(log);
            try
            {
                MessagingService.Current.SendMessage("navigate_image", image);
            }
            finally
            {
                Console.SetOut(console);
            }
            // No tabs line is printed, so the image page sits on the modal stack and shows nothing
            // but the image.
            Assert.Equal($"== Imagen ==\n(image {image})\n", Phone.Screen());
            Assert.Contains($"SocialImage {image}", log.ToString());

            Run("back", "tab Eventos");
            // With Eventos showing, the same message opens nothing and the events screen stays.
            MessagingService.Current.SendMessage("navigate_image", image);
            Assert.StartsWith("== Eventos por día ==", Phone.Screen());
        }

        [Fact]
        public void EachEventDayOpensItsOwnEventsGrouped()
        {
            StartOnTabs();
            Run("tab Eventos");
            var days = new[] { "24 de abril de 2019", "25 de abril de 2019", "26 de abril de 2019" };
            var lists = days.Select((day, i) =>
            {
                var events = Run("tap " + day);
                Run("back");
                Assert.StartsWith($"== Eventos del día {i + 1} ==", events);
                // Each list is cut at its first 09:00 line, so the titles, which differ by day
                // number, don't make the lists distinct on their own.
                return events.Substring(events.IndexOf("09:00"));
            }).ToList();
            // lists[1] is the second day: hours print as labels and events as text cells with
            // their place as detail.
            Assert.StartsWith("09:00\n- Pabellones C y D abiertos al público | Pabellones C y D\n10:00\n- Cumbre de Rectores | Auditorio 1\n- Cumbre Aeroespacial | Auditorio 2\n16:00\n", lists[1]);
            Assert.Equal(3, lists.Distinct().Count());
        }

        [Fact]
        public void EachAerialShowDayOpensItsOwnShow()
        {
            StartOnTabs();
            Run("tab Exhibición aérea");
            // Range(24, 4) gives the days 24 to 27, each tapped by its printed date.
            var shows = Enumerable.Range(24, 4).Select(day =>
            {
                var show = Run($"tap {day} de abril de 2019");
                Run("back");
                Assert.StartsWith($"== {day} de abril de 2019 ==", show);
                // Cut at the first text cell line, so the date in the title doesn't make the shows
                // differ; shows[2] below is the 26th.
                return show.Substring(show.IndexOf("\n- "));
            }).ToList();
            Assert.Equal("\n- Salto de paracaidistas | Pista principal\n- Vuelo de aeronaves históricas | Pista principal\n", shows[2]);
            Assert.Equal(4, shows.Distinct().Count());
        }

        [Fact]
        public void EachPavilionOpensItsPhotoAndItsMap()
        {
            StartOnTabs();
            Run("tab Pabellones");
            var photos = new[] { "Pabellón A", "Pabellón B", "Pabellón C", "Pabellón D", "Pabellón E", "Chalets" }.Select(card =>
            {
                var details = Run("tap " + card).Split('\n');
                Assert.Equal("== Detalles del Pabellón ==", details[0]);
                Assert.Equal("[Ir al mapa]", details[3]);
                var map = Run("tap Ir al mapa");
                Assert.StartsWith("== Lugar del pabellón ==", map);
                // Each of the six maps opens the same web map; only the photos must differ.
                Assert.Contains("(map http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2)", map);
                // One back leaves the map page, the second leaves the details page, returning to
                // the pavilion cards.
                Run("back", "back");
                return details[2];
            }).ToList();
            Assert.Equal("(image http://gisportal.example/sharing/rest/content/items/9b5cc900c5a84c5181e57b7575730b5f/data)", photos[2]);
            Assert.Equal(6, photos.Distinct().Count());
        }

        [Fact]
        public void TheVenueShowsItsWebMap()
        {
            StartOnTabs();
            // EndsWith over the whole output means the venue page prints only its title, the tabs
            // line and the map.
            Assert.EndsWith("== Lugar de encuentro ==\ntabs: Conferencias | Eventos | Exhibición aérea | Pabellones | *Lugar de encuentro | Aviso de privacidad | Cerrar sesión\n"
                + "(map http://www.arcgis.com/home/webmap/viewer.html?webmap=10fe2614e8494b4b9c213a2343dc32e2)\n",
                Run("tab Lugar de encuentro"));
        }

        [Fact]
        public void ThePrivacyNoticeRunsItsRowsAndShowsTheCreditsOnTheEighthTap()
        {
            StartOnTabs();
            var notice = Run("tab Aviso de privacidad");
            Assert.Contains("\nAviso de privacidad\nEl comité organizador", notice);
            // Headings print as labels and rows as text cells with their detail after a bar.
            Assert.Contains("\nAcerca de la app\n- Sitio oficial | drariria.example\n- Cómo llegar | Mapa del lugar de encuentro\nDRARIRIA 2019\n", notice);

            // The host prints the opened site before the screen, and the notice stays shown.
            Assert.StartsWith("(open https://drariria.example/)\n== Aviso de privacidad ==", Run("tap Sitio oficial"));
            // The tapped row must not stay selected.
            Assert.Null(Phone.Visible(Phone.Shown).OfType<NonScrollableListView>().Single().SelectedItem);

            var taps = Enumerable.Range(1, 10).Select(_ => Run("tap DRARIRIA 2019")).ToList();
            // Of ten taps on the DRARIRIA 2019 label, only the eighth may print the Credits alert;
            // taps 1 to 7, 9 and 10 print just the screen.
            Assert.Equal(new[] { 8 }, taps.Select((t, i) => (t, i)).Where(x => x.t.StartsWith("! Credits: ")).Select(x => x.i + 1));
        }

        [Fact]
        public void SignOutMarksAFirstRunAndShowsTheLogin()
        {
            StartOnTabs();
            Run("tab Cerrar sesión", "tap Salir");
            Assert.StartsWith("== Iniciar sesión ==", Phone.Screen());
            Assert.True(Settings.Current.FirstRun);
            // Signing out must also clear Logueado.
            Assert.False(Settings.Current.Logueado);
        }

        [Fact]
        public void OnIOSTheLoginComesInsideANavigationPageAfterARegistrationForNotifications()
        {
            Start(Device.iOS, firstRun: true);
            // The registration line is printed before the login screen, so registering comes once
            // the welcome is accepted.
            Assert.StartsWith("(registered for notifications)\n== Iniciar sesión ==", Run("tap Aceptar"));
            // The login is the only modal page, wrapped in a ConferenceNavigationPage; Shown
            // unwraps it to the LoginPage.
            Assert.IsType<ConferenceNavigationPage>(Phone.App.MainPage.Navigation.ModalStack.Single());
            Assert.IsType<LoginPage>(Phone.Shown);
            Run("type ana@example.com", "tap Entrar");
            Assert.StartsWith("== Conferencias ==", Phone.Screen());

            var notice = Run("tab Aviso de privacidad");
            // On iOS the privacy tab leaves out the notice text and the about rows that Android
            // shows.
            Assert.DoesNotContain("El comité organizador", notice);
            Assert.DoesNotContain("Acerca de la app", notice);

            Run("tab Cerrar sesión");
            // Signing out repeats both the registration and the wrapped login.
            Assert.StartsWith("(registered for notifications)\n== Iniciar sesión ==", Run("tap Salir"));
            Assert.IsType<ConferenceNavigationPage>(Phone.App.MainPage.Navigation.ModalStack.Single());
            Assert.IsType<LoginPage>(Phone.Shown);
        }

        [Fact]
        public void PinchZoomsWithinBoundsAndTheFloorMapCellLoads()
        {
            StartOnTabs();
            Run("tab Pabellones", "tap Pabellón A");
            var zoom = Phone.Visible(Phone.Shown).OfType<PinchToZoomContainer>().Single();
            var pinch = zoom.GestureRecognizers.OfType<PinchGestureRecognizer>().Single();
            // Started takes the current scale, 1, as the base and Running multiplies it: 1 × 2 =
            // 2, then 1 × 10 = 10, clamped to 4, since the base stays until the next Started.
            pinch.SendPinchUpdated(zoom, GestureStatus.Started);
            pinch.SendPinchUpdated(zoom, GestureStatus.Running, 2);
            Assert.Equal(2, zoom.Content.Scale);
            pinch.SendPinchUpdated(zoom, GestureStatus.Running, 10);
            Assert.Equal(4, zoom.Content.Scale);
            // The new Started takes 4 as the base, so 4 × 0.1 = 0.4, clamped up to 1.
            pinch.SendPinchUpdated(zoom, GestureStatus.Started);
            pinch.SendPinchUpdated(zoom, GestureStatus.Running, 0.1);
            Assert.Equal(1, zoom.Content.Scale);

            // A FloorMapCell built outside any page must start with its activity indicator running
            // and its image source set.
            var cell = Phone.Visible(new FloorMapCell()).ToList();
            Assert.True(cell.OfType<ActivityIndicator>().Single().IsRunning);
            Assert.Equal("image.png", cell.OfType<Image>().Single().Source.ToString());
        }
    }
}
