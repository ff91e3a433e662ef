/*
 * Describes one publication; authorsCount is stored on its own, and nothing here keeps it equal to
 * authors.Count.
 */
using System.Collections.Generic;
using System.Web;

namespace BelteRix.linkedin {
    public class Publications {
        public List<Authors> authors { get; set; }
        public int authorsCount { get; set; }
        public string summary { get; set; }
        public string title { get; set; }
        public string pubdate { get; set; }
        public string award { get; set; }
    }
}
