/*
 * Describes one project a person worked on; all six members are free-form strings, including the
 * time span in projectTime.
 */
using System.Web;

namespace BelteRix.linkedin {
    public class Project {
        public string projectTitle { get; set; }
        public string positionsHeld { get; set; }
        public string company { get; set; }
        public string responsibilities { get; set; }
        public string projectTime { get; set; }
        public string achievement { get; set; }
    }
}
