using System.Collections.Generic;

namespace SelsaRio.Logic.ParsingResume
{
    /// <summary>
    /// The weak and the strong points found in a résumé.
    /// </summary>
    public class ResumeBadGood
    {
        public List<string> alBad { get; } = new List<string>();
        public List<string> alGood { get; } = new List<string>();
    }
}
