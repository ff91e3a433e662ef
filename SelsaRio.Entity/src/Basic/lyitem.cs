/*
 * One line of an OfferSign detail list: item label, integer amount, num and total, and a note.
 */
namespace SelsaRio.Entity.Basic
{
    public class lyitem
    {

        public string item { get; set; }
        public int amount { get; set; }
        public int num { get; set; }
        public int total { get; set; }
        public string note { get; set; }


    }
}
