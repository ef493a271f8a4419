/*
 * Describes one user feature: a counter, a multiplier, a status string and the time left.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.UserInfo
{
    public class UserFeature
    {
        public int counter { get; set; }
        public float multiplier { get; set; }
        public string status { get; set; }
        public long timeToEnd { get; set; }
        /// <summary>
        /// Parses status each time it is read; ParseValuedEnum receives FeatureStatus.Closed as the
        /// fallback.
        /// </summary>
        public FeatureStatus FeatureStatus => status.ParseValuedEnum(FeatureStatus.Closed);
        /// <summary>
        /// Converting the float to the enum truncates, so a multiplier of 2.5 becomes XpMode value
        /// 2.
        /// </summary>
        public XpMode Mode => (XpMode)multiplier;
    }
}
