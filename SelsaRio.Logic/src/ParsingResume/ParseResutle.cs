/*
 * Holds two settable string lists, badInfo and goodInfo, for a parse result.
 */
using System.Collections.Generic;

namespace SelsaRio.Logic.ParsingResume
{
    public class ParseResutle
    {
        public List<string> badInfo { get; set; }
        public List<string> goodInfo { get; set; }
    }
}
