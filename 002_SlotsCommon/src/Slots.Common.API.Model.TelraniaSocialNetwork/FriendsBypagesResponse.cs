using System.Collections.Generic;

namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// One page of the user's friends (social/friends/all).
    /// </summary>
    public class FriendsBypagesResponse
    {
        public int page { get; set; }
        public List<UserResult> friends { get; set; }
    }
}
