/*
 * Declares VoiceCall with no members and default internal access, so it is visible only within
 * this assembly.
 */
using Newtonsoft.Json.Linq;

namespace SelsaRio.Entity.Phone
{
    class VoiceCall
    {
    }
}
