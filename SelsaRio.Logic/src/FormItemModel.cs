namespace SelsaRio.Logic
{
    /// <summary>
    /// One field of a form posted to an outside service.
    /// </summary>
    public class FormItemModel
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
