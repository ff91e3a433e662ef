/*
 * Builds the parse_base request URL by appending option parameters to a fixed base address.
 */
namespace SelsaRio.Logic
{
    public class XiaoxiURL
    {
        public static string USER_ID = "YOUR_USER_ID";
        public static string SECRET = "YOUR_SECRET";
        private static string PARSE_BASE = "https://api.xiaoxizn.com/v1/parser/parse_base?";
        private static string PARSE_FILE = "http://localhost:port/parse_file";

        /// <summary>
        /// rawtext, handle_image and avatar are always written as ints, while parse_mode and
        /// ocr_mode are added only when non-null, as given. For example, (1, 0, 1, null, null)
        /// appends rawtext=1&amp;handle_image=0&amp;avatar=1.
        /// </summary>
        public static string ResumeParseBase(int rawtext, int handle_image,int avatar, string parse_mode, string ocr_mode)
        {
            string tempStr = "";
            tempStr = tempStr + "rawtext=" + rawtext+ "&handle_image="+ handle_image+ "&avatar="+ avatar;

            if (parse_mode != null)
            {
                tempStr = tempStr + "&parse_mode=" + parse_mode;
            }

            if (ocr_mode != null)
            {
                tempStr = tempStr + "&ocr_mode=" + ocr_mode;
            }
            return PARSE_BASE + tempStr;
        }
    }
}
