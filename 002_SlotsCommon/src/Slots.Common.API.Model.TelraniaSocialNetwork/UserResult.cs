namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// A user as the social network server lists him (friends, pending invites, recommended friends).
    /// </summary>
    public class UserResult
    {
        public long userId { get; set; }
        public string userName { get; set; }
        public string userSnId { get; set; }
        public int level { get; set; }
        public string token { get; set; }
        public string userImage { get; set; }
    }
}
