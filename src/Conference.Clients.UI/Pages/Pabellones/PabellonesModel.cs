namespace Conference.Clients.UI.Pages.Pabellones
{
    // A pavilion: its index, 0 to 5, and the address of its photo.
    public class PabellonesModel
    {
        public int Pab { get; set; }
        public string URLPhoto { get; set; }
    }
}
