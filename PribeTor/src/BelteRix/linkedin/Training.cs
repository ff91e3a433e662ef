/*
 * Training holds one training entry as six string properties, with its dates kept as text rather
 * than parsed values.
 */
namespace BelteRix.linkedin
{
        public class Training
        {
            public string beginDate { get; set; }
            public string endDate { get; set; }
            public string trainingName { get; set; }
            public string machinery { get; set; }
            public string location { get; set; }
            public string description { get; set; }
        }
}
