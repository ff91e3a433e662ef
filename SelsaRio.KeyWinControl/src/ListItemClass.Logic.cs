namespace SelsaRio.KeyWinControl
{
    /// <summary>
    /// What the logic lists add to an item: a tag (the kind of item), a remark and a display style.
    /// </summary>
    public partial class ListItemClass
    {
        public string Tag { get; set; }
        public string Remark { get; set; }
        public int style { get; set; }
    }
}
