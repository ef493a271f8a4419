/*
 * One user's row on a legions board: identity, avatar, credential and status strings, plus a long
 * score and an int place.
 */
namespace Slots.Common.API.Model.Legions
{
    public class LegionsBoardUserInfoResponse
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string AvatarId { get; set; }
        public string DefaultAvatar { get; set; }
        public string CredentialValue { get; set; }
        public string CredentialType { get; set; }
        public string UserStatus { get; set; }
        public long Score { get; set; }
        public int Place { get; set; }
    }
}
