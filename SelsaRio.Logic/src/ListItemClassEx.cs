namespace SelsaRio.Logic
{
    /// <summary>
    /// A list item with two more tags (e.g. a similar talent: name, id, search score, company, title).
    /// </summary>
    public class ListItemClassEx : SelsaRio.KeyWinControl.ListItemClass
    {
        public string Tag1 { get; set; }
        public string Tag2 { get; set; }
    }
}
