/*
 * Builds a form of address from a name, a salutation style and a sex, falling back to a fixed
 * title when the name is blank.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic.OA
{
    public partial class AICallLogic : BaseLogic
    {
        private String FormatA0101(String strSalutation, String strA0101, String strSex)
        {
            // A blank or whitespace-only name gets the fixed title whatever the style.
            if (strA0101.Trim() == "")
            {
                return "老师";
            }
            if (strSalutation == "姓+先生/女士")
            {
                // The first character is taken as the surname; any other sex value leaves the full
                // name unchanged.
                if (strSex == "男")
                {
                    strA0101 = strA0101.Substring(0, 1) + "先生";
                }
                else if (strSex == "女")
                {
                    strA0101 = strA0101.Substring(0, 1) + "女士";
                }
            }
            else if (strSalutation == "姓+总")
            {
                strA0101 = strA0101.Substring(0, 1) + "总";
            }
            else if (strSalutation == "姓+工")
            {
                strA0101 = strA0101.Substring(0, 1) + "工";
            }
            // An unrecognized style returns the name as passed in.
            return strA0101;
        }        
    }

}
