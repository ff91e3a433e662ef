/*
 * Pulls the first mobile number out of text: it tries an unbroken 11-digit form, then three
 * hyphenated layouts in turn, and returns the match without hyphens, or an empty string if none
 * fits.
 */
namespace PribeTor
{
    public partial class FlagFoxmailResumeAnanly
    {
        //51job
        private string Getphone51job(string getTxt)
        {
            ClearHtml clearecode = new ClearHtml();//清除html代码
            // The pattern is unanchored, so in a longer digit run its first 11 digits from a 1
            // followed by 3–9 match.
            string gettxtMail = "", strpatMobile = "1[3456789]{1}[0-9]{9}";
            System.Text.RegularExpressions.Regex reMobile = new System.Text.RegularExpressions.Regex(strpatMobile);
            System.Text.RegularExpressions.Match mobilem = reMobile.Match(getTxt);
            System.Text.RegularExpressions.GroupCollection GmbmobileCollection = mobilem.Groups;
            // A failed match yields an empty Value, which triggers the fallbacks below.
            gettxtMail = GmbmobileCollection[0].Value;

            if (gettxtMail.Trim() == "")
            {

                // Fallbacks accept any second digit; this is the 4-3-4 grouping, e.g.
                // "1381-234-5678".
                reMobile = new System.Text.RegularExpressions.Regex("1[0-9]{3}\\-[0-9]{3}\\-[0-9]{4}");
                mobilem = reMobile.Match(getTxt);
                GmbmobileCollection = mobilem.Groups;
                gettxtMail = GmbmobileCollection[0].Value;

                if (gettxtMail.Trim() == "")
                {
                    // 3-4-4 grouping, e.g. "138-1234-5678".
                    reMobile = new System.Text.RegularExpressions.Regex("1[0-9]{2}\\-[0-9]{4}\\-[0-9]{4}");
                    mobilem = reMobile.Match(getTxt);
                    GmbmobileCollection = mobilem.Groups;
                    gettxtMail = GmbmobileCollection[0].Value;

                }
                if (gettxtMail.Trim() == "")
                {
                    // 3-3-5 grouping, tried last.
                    reMobile = new System.Text.RegularExpressions.Regex("1[0-9]{2}\\-[0-9]{3}\\-[0-9]{5}");
                    mobilem = reMobile.Match(getTxt);
                    GmbmobileCollection = mobilem.Groups;
                    gettxtMail = GmbmobileCollection[0].Value;
                }

            }

            // "138-1234-5678" becomes "13812345678".
            return gettxtMail.Replace("-", "");
        }
    }
}
