using System.Collections.Generic;

namespace Slots.Common.API.Model.Challenges
{
    /// <summary>
    /// Represents badge information for the current (self) user.
    /// Includes challenge type (category), numeric id, and image URLs.
    /// Optionally may include a reward value and a timestamp if known.
    /// </summary>
    public class SelfBadgeInfo
    {
        /// <summary>
        /// Badge category mapped to existing ChallengeType enum.
        /// </summary>
        public ChallengeType Type { get; set; }

        /// <summary>
        /// Badge numeric identifier from backend response.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Image URL for the badge entry.
        /// Suitable for list/grid representations.
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Larger image URL variant for the badge entry.
        /// Suitable for detailed views.
        /// </summary>
        public string LargeImageUrl { get; set; }

        /// <summary>
        /// Optional coin/currency reward tied to the badge (null if unknown).
        /// </summary>
        public double? Reward { get; set; }

        /// <summary>
        /// Optional timestamp (Unix ms) indicating when the badge was earned (null if unknown).
        /// </summary>
        public long? Timestamp { get; set; }
    }

    /// <summary>
    /// Root model for the "user_badges" payload.
    /// </summary>
    public class UserBadgesResponse
    {
        public IEnumerable<UserBadgesGroupInfo> user_badges;
    }

    /// <summary>
    /// Represents information about user badges for a specific challenge type.
    /// </summary>
    public class UserBadgesGroupInfo
    {
        /// <summary>
        /// Gets or sets the challenge type associated with the user's badges.
        /// </summary>
        public ChallengeType challenge_type { get; set; }
        /// <summary>
        /// Gets or sets the number of badges in the group.
        /// </summary>
        public int count { get; set; }
        /// <summary>
        /// Gets or sets the last badge image URL.
        /// </summary>
        public string last_badge_image_url { get; set; }

        /// <summary>
        /// Gets or sets the collection of user badges.
        /// </summary>
        public IEnumerable<UserBadgeInfo> badges { get; set; }
    }

    /// <summary>
    /// Represents information about a user badge.
    /// </summary>
    public class UserBadgeInfo
    {
        /// <summary>
        /// Gets or sets the unique identifier for the badge.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Gets or sets the URL of the badge image.
        /// </summary>
        public string image_url { get; set; }

        /// <summary>
        /// Gets or sets the URL of the large badge image.
        /// </summary>
        public string large_image_url { get; set; }
    }

    /// <summary>
    /// Represents a request for user badges.
    /// </summary>
    public class UserBadgesRequest
    {
        public long requested_user_id;
    }
}
