/*
 * Builds notification payloads as JSON text. Notice_Android_Mod carries the notice fields, filled
 * through its constructors or setters. Message_Mod.GetJson reads the public properties of the
 * runtime type by reflection and joins them into one flat JSON object, so a subclass's properties
 * need no serialization code of their own.
 */
using SelsaRio.UI.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SelsaRio.Logic
{
    public class Notice_Android_Mod : Message_Mod
    {

        /// <summary>
        /// Only description is set here; every other property stays null and is left out of the
        /// GetJson output.
        /// </summary>
        public Notice_Android_Mod(string description)
        {
            this.description = description;

        }
        public Notice_Android_Mod(string title, string description)
        {

            this.title = title;
            this.description = description;
        }
        public string custom_content { get; set; }

        public string description
        {
            get;
            set;
        }

        public string notification_basic_style { set; get; }

        public string notification_builder_id { set; get; }



        public string open_type { set; get; }





        public System.String pkg_content { get; set; }


        public string title { get; set; }


        public string url
        {
            get;
            set;
        }


    }

    public class Message_Mod
    {
        /// <summary>
        /// Serializes every non-null public property as a key/value pair by reflection; null
        /// properties are left out, and string values are escaped.
        /// </summary>
        public string GetJson()
        {
            System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();
            List<string> a = new List<string>();
            foreach (System.Reflection.PropertyInfo p in properties)
            {
                if (p.GetValue(this, null) != null)
                {
                    string value = p.GetValue(this, null).ToString();
                    // A numeric value gets an unquoted entry; any other value a quoted one.
                    if (Tool.IsNumeric(p.GetValue(this, null).GetType()))
                    {
                        // For instance a numeric property count of 5 gives "count":5, while title
                        // "Hi" gives "title":"Hi".
                        a.Add(String.Format("\"{0}\":{1}", p.Name, p.GetValue(this, null).ToString()));
                    }
                    else
                    {
                        // Escaping keeps quotes and backslashes in the value from breaking the
                        // JSON; a value a"b is written as a\"b.
                        a.Add(String.Format("\"{0}\":\"{1}\"", p.Name, HttpUtility.JavaScriptStringEncode(value)));
                    }
                }
            }
            // With no non-null property the result is "{}"; key order follows GetProperties, which
            // promises no fixed order.
            return "{" + String.Join(",", a.ToArray()) + "}";
        }

    }


}
