namespace Conference.Clients.Portable.ViewModel
{
    // The day of events chosen on EventsByDay.
    public static class EventSelector
    {
        public static int Selector { get; set; }
    }
}
