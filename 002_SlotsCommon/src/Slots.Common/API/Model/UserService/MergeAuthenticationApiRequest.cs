/*
 * Authentication request that also carries the current session info.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.API.Model.UserService
{
    public class MergeAuthenticationApiRequest : AuthenticationApiRequest
    {
        public ApiSessionInfo sessionInfo { get; set; }
    }
}
