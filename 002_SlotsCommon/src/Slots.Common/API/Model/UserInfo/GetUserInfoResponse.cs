/*
 * Groups a user's status, level and info sections into one response.
 */
namespace Slots.Common.API.Model.UserInfo
{
    public class GetUserInfoResponse
    {
        public UserStatus userStatus { get; set; }
        public UserLevel userLevel { get; set; }
        public UserInfo userInfo { get; set; }
    }
}
