/*
 * Models of the conference data and their loader. Load reads the embedded resource conference.json
 * as text and lets Json.NET fill Events, Social and Notifications from it. Every call reads and
 * parses the resource anew, so callers do not share lists. EventsOfDay keeps only the events whose
 * Day string is exactly equal to the one given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Conference.Clients.Portable
{
    public class Event
    {
        public string Day { get; set; }
        public string Title { get; set; }
        public string Place { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }

    public class SocialPost
    {
        public string Text { get; set; }
        public string Image { get; set; }
        public DateTime Date { get; set; }
    }

    public class Notification
    {
        public string Text { get; set; }
        public DateTime Date { get; set; }
    }

    // The events, social posts and notifications of the embedded data file.
    public class ConferenceData
    {
        public List<Event> Events { get; set; }
        public List<SocialPost> Social { get; set; }
        public List<Notification> Notifications { get; set; }

        // The events of a day, as Settings.QueryEvents names it, by their start.
        public IEnumerable<Event> EventsOfDay(string day) => Events.Where(e => e.Day == day).OrderBy(e => e.Start);

        public static ConferenceData Load()
        {
            // The assembly must contain a resource of exactly this name; otherwise
            // GetManifestResourceStream gives null and the StreamReader constructor throws.
            using (var reader = new StreamReader(typeof(ConferenceData).Assembly.GetManifestResourceStream("conference.json")))
                return JsonConvert.DeserializeObject<ConferenceData>(reader.ReadToEnd());
        }
    }
}
