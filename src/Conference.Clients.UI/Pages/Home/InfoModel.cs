namespace Conference.Clients.UI.Pages.Home
{
    // The conference whose details InfoPage shows, 1 to 9 as the cards of FeedPage.
    public class InfoModel
    {
        public int Esp { get; set; }
    }
}
