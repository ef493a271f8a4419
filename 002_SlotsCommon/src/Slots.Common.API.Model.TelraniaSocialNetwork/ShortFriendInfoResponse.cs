namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// A friend and how he became one (social/friends/types).
    /// </summary>
    public class ShortFriendInfoResponse
    {
        public long userId { get; set; }
        public RelationshipSourceType type { get; set; }
    }
}
