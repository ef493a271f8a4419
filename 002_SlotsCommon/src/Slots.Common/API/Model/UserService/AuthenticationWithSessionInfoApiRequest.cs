/*
 * Request that wraps only the session info.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.API.Model.UserService
{
    public class AuthenticationWithSessionInfoApiRequest
    {
        public ApiSessionInfo sessionInfo { get; set; }
    }
}
