/*
 * Response holding UserDONInfo with user status and level; the UserInfo alias resolves these to
 * Slots.Common.API.Model.UserInfo.
 */
using UserInfo = Slots.Common.API.Model.UserInfo;
using Slots.Common.Network;

namespace Slots.Common.Plugin.Model
{
    [FluorineFx.Mapping.RpcObject("com.telrania.casino.messages.helpers.don.UserDONMessage")]
    public class UserDonResponse : BaseResponse
    {
        public UserDONInfo userDONInfo { get; set; }
        public UserInfo.UserStatus userStatus { get; set; }
        public UserInfo.UserLevel userLevel { get; set; }
    }
}
