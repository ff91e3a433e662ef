/*
 * Describes a file by id, name, mime, type and path strings, with its content held in memory as a
 * byte array.
 */
namespace SelsaRio.Entity.Common
{
    public class CommonFile
    {
        public string id { get; set; }
        public string name { get; set; }
        public string mime { get; set; }
        public string type { get; set; }
        public string path { get; set; }
        public byte[] bytes { get; set; }
    }
}
