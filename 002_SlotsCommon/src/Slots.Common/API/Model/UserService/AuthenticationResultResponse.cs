/*
 * Result of an authentication. It carries session info, a first-login flag, a welcome multiplier,
 * a status id and a default balance.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.API.Model.UserService
{
    public class AuthenticationResultResponse : BaseResponse
    {
        public ApiSessionInfo sessionInfo { get; set; }
        public bool firstLogin { get; set; }
        public double welcomeBonusMultiplier { get; set; }
        public int trsStatusId { get; set; }
        public double defaultBalance { get; set; }
    }
}
