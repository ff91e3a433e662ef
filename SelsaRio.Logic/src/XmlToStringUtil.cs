using System.IO;
using System.Xml;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Text of an XML document, as sent to the call-centre service.
    /// </summary>
    public static class XmlToStringUtil
    {
        public static string ConvertXmlToString(XmlDocument xmlDoc)
        {
            using (StringWriter sw = new StringWriter())
            using (XmlTextWriter xw = new XmlTextWriter(sw))
            {
                xmlDoc.WriteTo(xw);
                xw.Flush();
                return sw.ToString();
            }
        }
    }
}
