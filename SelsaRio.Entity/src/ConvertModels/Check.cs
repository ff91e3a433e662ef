/*
 * Pairs a type string with a value of type object, which callers must cast themselves.
 */
namespace SelsaRio.Entity.ConvertModels
{
    public class Check
    {
        public string type { get; set; }
        public object value { get; set; }
    }
    
}
