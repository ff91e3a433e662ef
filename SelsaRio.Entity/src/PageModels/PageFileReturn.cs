namespace SelsaRio.Entity.PageModels
{
    /// <summary>
    /// A file handed to the browser: its bytes, MIME type, download name and stored name.
    /// </summary>
    public class PageFileReturn
    {
        public byte[] buffer { get; set; }
        public string mime { get; set; }
        public string filedownloadname { get; set; }
        public string filename { get; set; }
    }
}
