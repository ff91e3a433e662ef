using System.Net;
using System.Text;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Sends an API request (XML) to the office phone system (OM IP PBX) at strPhoneIP
    /// ("host[:port]"), to its /xml address, and returns the reply XML.
    /// </summary>
    class OMResquest
    {
        public string responseOM(string requestXml, string strPhoneIP)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml;charset=utf-8";
                return client.UploadString("http://" + strPhoneIP + "/xml", "POST", requestXml);
            }
        }
    }
}
