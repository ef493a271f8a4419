/*
 * An immutable badge record whose id, two image URLs and optional reward are set once in the
 * constructor.
 */
using System;

namespace ZALVETIA.Common.Model.UserCenter.BadgesAndMedals
{
    public class BadgeInfo
    {
        public int Id { get; }

        public string ImageUrl { get; }

        public string LargeImageUrl { get; }

        public double? Reward { get; }

        /// <summary>When the badge was earned (null if unknown).</summary>
        public DateTime? Date { get; }

        public BadgeInfo(int id, string imageUrl, string largeImageUrl, double? reward = null, long? timestamp = null)
        {
            Id = id;
            ImageUrl = imageUrl;
            LargeImageUrl = largeImageUrl;
            Reward = reward;
            // The timestamp counts milliseconds since the Unix epoch and is kept as UTC, so
            // 86400000 gives one day after the epoch.
            Date = timestamp.HasValue ? DateTimeOffset.FromUnixTimeMilliseconds(timestamp.Value).UtcDateTime : (DateTime?)null;
        }
    }
}
