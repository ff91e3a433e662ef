/*
 * One KPI column: its name and label, float onevalue and maxvalue, and day, week and month targets
 * and values.
 */
namespace SelsaRio.Entity.Basic
{
    public class tzkpiitem
    {

        public int id { get; set; }
        public string colname { get; set; }
        public string displaylabel { get; set; }
        public float onevalue { get; set; }
        public float maxvalue { get; set; }
        /// <summary>
        /// Targets and values are strings, so comparing them with onevalue or maxvalue needs
        /// parsing first.
        /// </summary>
        public string dayTarget { get; set; }
        public string weekTarget { get; set; }
        public string monthTarget { get; set; }
        public string dayValue { get; set; }
        public string weekValue { get; set; }
        public string monthValue { get; set; }

    }
}
