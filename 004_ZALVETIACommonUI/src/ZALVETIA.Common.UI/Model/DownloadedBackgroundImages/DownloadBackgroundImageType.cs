/*
 * Background image kinds, each tagged by a Value attribute with a lowercase string.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.Model.DownloadedBackgroundImages
{
    public enum DownloadBackgroundImageType
    {
        /// <summary>
        /// Numeric values are implicit from 0, so inserting a member shifts every member after it.
        /// </summary>
        [Value("none")]
        None,

        [Value("preloader")]
        Preloader,

        [Value("daily_bonus")]
        DailyBonus,

        [Value("main_room")]
        MainRoom,

        [Value("xmas_room")]
        XmasRoom,

        [Value("xmas_room2")]
        XmasRoom2,

        [Value("golden_room")]
        GoldenRoom,

        [Value("high_limit_room")]
        HighLimitRoom
    }
}
