/*
 * Plain data holder with six settable properties and no behavior of its own.
 */
namespace SelsaRio.Logic
{
    public class SMSResult
    {
        public int code { get; set; }
        public int fee { get; set; }
        public string moblie { get; set; }
        public string msg { get; set; }
        public string sid { get; set; }
        public string uid { get; set; }
    }
}
