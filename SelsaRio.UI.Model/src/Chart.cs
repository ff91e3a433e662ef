/*
 * Holds chart data as plain objects: a Chart has long ticks and keyed series, each series a list
 * of points with float coordinates and an int id.
 */
namespace SelsaRio.UI.Model
{
    using System.Collections.Generic;
    public class Chart
    {
        /// <summary>
        /// Starts both lists empty, not null, so callers can add to them directly.
        /// </summary>
        public Chart()
        {
            ticks = new List<long>();
            data = new List<Chart_data>();
        }

        public List<long> ticks { get; set; }

        public List<Chart_data> data { get; set; }
    }

    public class Chart_data
    {
        public Chart_data()
        {
            values = new List<Model.Chart_data_item>();
        }

        public string key { get; set; }

        public List<Chart_data_item> values { get; set; }

    }

    public class Chart_data_item
    {
        public float x { get; set; }
        public float y { get; set; }
        public int id { get; set; }
    }
}
