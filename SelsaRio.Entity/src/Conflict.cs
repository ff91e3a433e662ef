using System.Collections.Generic;

namespace SelsaRio.Entity
{
    /// <summary>
    /// Candidates already holding a phone number or e-mail of an uploaded file: value to candidate id.
    /// </summary>
    public class Conflict
    {
        public int count { get; set; }
        public Dictionary<string, string> items { get; set; } = new Dictionary<string, string>();
    }
}
