/*
 * Plain serializable record of nine auto-properties with no logic; Create_Time is a non-nullable
 * DateTime and reads as DateTime.MinValue when never set.
 */
using System;

namespace ZENROVIA.Model.ModelOnline
{
    [Serializable()]
    public class SupReQuestion
    {
        public string UUID { get; set; }
        public string Proj_ID { get; set; }
        public string Packgroup_ID { get; set; }
        public string Supply_ID { get; set; }
        public string Content { get; set; }
        public string Picture { get; set; }
        public DateTime Create_Time { get; set; }
        public string Question_Type { get; set; }
        public string TelPhone { get; set; }
    }
}
