/*
 * Wraps a GetUserInfoResponse that only the constructor can assign.
 */
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.Events
{
    public class UserInfoLoadedEvent
    {
        public GetUserInfoResponse Response { get; private set; }

        public UserInfoLoadedEvent(GetUserInfoResponse response)
        {
            Response = response;
        }
    }
}
