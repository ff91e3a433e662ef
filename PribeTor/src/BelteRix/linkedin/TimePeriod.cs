/*
 * Base type that gives a record a start and end date.
 */
namespace BelteRix.linkedin {
    public class TimePeriod {
        public endDate endDate { get; set; }
        public startDate startDate { get; set; }
    }
}
