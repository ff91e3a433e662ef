/*
 * Holds two string arrays: interested job types and interested locations.
 */
using System;

namespace BelteRix.linkedin
{
    public class CareerInterests
    {
        public String[] interestedJobTypes { set; get; }
        public String[] interestedLocations { set; get; }
    }
}
