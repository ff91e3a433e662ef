using BelteRix.linkedin;

namespace PribeTor
{
    public class Flag20ResumeAnanly
    {
        public Flag20ResumeAnanly()
        {
        }
    }
}
