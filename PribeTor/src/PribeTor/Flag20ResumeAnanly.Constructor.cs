/*
 * Gives the partial class Flag20ResumeAnanly an empty parameterless constructor.
 */
using BelteRix.linkedin;

namespace PribeTor
{
    public partial class Flag20ResumeAnanly
    {
        public Flag20ResumeAnanly()
        {
        }
    }
}
