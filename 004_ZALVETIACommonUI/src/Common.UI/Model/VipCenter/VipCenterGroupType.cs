/*
 * VIP center and news feed group kinds, tagged with hyphenated Value strings.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public enum VipCenterGroupType
    {
        [Value("vip-center")]
        VipCenter,
        [Value("news-feed")]
        NewsFeed
    }
}
