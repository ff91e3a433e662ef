namespace SelsaRio.Entity.Phone
{
    /// <summary>
    /// Parameters of a call placed through the Moor (7moor) call centre: extension and number to dial.
    /// </summary>
    public class MoorCall
    {
        public string FromExten { get; set; }
        public string Exten { get; set; }
        public string ExtenType { get; set; }
        public string DialoutStrVar { get; set; }
    }
}
