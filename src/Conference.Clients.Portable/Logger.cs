/*
 * Page views go to standard output; a null id prints as "(page view: SocialImage )".
 */
using System;

namespace Conference.Clients.Portable
{
    public enum AppPage { SocialImage }

    // Writes each page view out.
    public class Logger
    {
        public void TrackPage(string page, string id = null) => Console.WriteLine($"(page view: {page} {id})");
    }
}
