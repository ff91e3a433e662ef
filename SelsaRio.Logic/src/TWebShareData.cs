using System.Text.RegularExpressions;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Checks on text shared by the logic classes (file buffers, resume names and project CV counts are in
    /// KeyShareData, newResumeName and CandidateLogic).
    /// </summary>
    public static class TWebShareData
    {
        /// <summary>True when the text is not empty and has only the digits 0-9.</summary>
        public static bool IsNum(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "^[0-9]+$");
        }

        /// <summary>True when the text holds a Chinese character (one such character is already a usable search term).</summary>
        public static bool IsV(string str)
        {
            return !string.IsNullOrEmpty(str) && Regex.IsMatch(str, "[\u4e00-\u9fa5]");
        }
    }
}
