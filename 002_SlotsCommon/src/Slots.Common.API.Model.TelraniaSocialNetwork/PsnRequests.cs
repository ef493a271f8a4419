namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>A request about the current user only.</summary>
    public class UserIdRequest
    {
    }

    /// <summary>A request for one page of friends.</summary>
    public class GetFriendsByPagesRequest
    {
        public int page { get; set; }
    }

    /// <summary>Confirms, declines or removes one friend.</summary>
    public class ManageFriendRequest
    {
        public long targetUserId { get; set; }
        public int source { get; set; }
    }

    /// <summary>Asks one user to be a friend.</summary>
    public class RequestFriendRequest
    {
        public long targetUserId { get; set; }
        public string token { get; set; }
        public int source { get; set; }
    }

    /// <summary>Asks several users (a JSON list of ids and tokens) to be friends.</summary>
    public class RequestFriendsRequest
    {
        public string targetUsers { get; set; }
        public int source { get; set; }
    }

    /// <summary>Asks how the current user relates to another.</summary>
    public class RelationTypeRequest
    {
        public long targetUserId { get; set; }
    }

    /// <summary>Asks the invites that wait for the current user's answer, at most limit of them.</summary>
    public class GetPendingInvitesRequest
    {
        public int limit { get; set; }
    }
}
