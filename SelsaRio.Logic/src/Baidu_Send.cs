/*
 * Declares an abstract sender base that holds a mode object, a URL, an HTTP method name and a
 * secret key, and leaves PushMessage for subclasses to implement.
 */
using System;
using System.Drawing.Imaging;

using System.Drawing.Drawing2D;

using System.Net.Mail;
using System.Security.Cryptography;
using System.Web.Caching;
using SelsaRio.UI.Model;
using System.Web;


using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public abstract class Baidu_Send
    {
        public Baidu_Mod mod { get; set; }
        public String url { get;set;}
        public String httpMehtod { get; set; }
        public String secret_key { get; set; }
        
        public abstract String PushMessage();
    }
}
