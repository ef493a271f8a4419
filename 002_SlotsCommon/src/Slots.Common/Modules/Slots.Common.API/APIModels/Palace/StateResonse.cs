/*
 * Responses to building items: rooftop progress with rewards, and chapter progress with rewards
 * and next-chapter flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Palace
{
    /// <summary>
    /// The rooftop response returns progress as flat fields and names one hero chapter number.
    /// </summary>
    public class BuildRooftopItemResponse
    {
        public int CurrentProgress { get; set; }
        public int TargetProgress { get; set; }
        public IList<Model.Reward.BenefitInfo> Rewards { get; set; }
        public string RewardType { get; set; }
        public int HeroChapterNumber { get; set; }
    }

    /// <summary>
    /// The regular build response nests its progress in ChapterProgressInfo and reports whether the
    /// next chapter opened.
    /// </summary>
    public class BuildItemsResponse
    {
        public ChapterProgressInfo ChapterProgress { get; set; }
        public IList<Model.Reward.BenefitInfo> ChapterRewards { get; set; }
        public bool NextChapterAvailable { get; set; }
    }

    public class ChapterProgressInfo
    {
        public int Id { get; set; }
        public int Current { get; set; }
        public int Target { get; set; }
        /// <summary>
        /// Marks whether progress moved with this response, so callers can tell an unchanged result
        /// from new values.
        /// </summary>
        public bool Changed { get; set; }
    }
}
