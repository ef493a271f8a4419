/*
 * Base login outcome; on success, Response carries the session info and the first-login flag.
 */
using Slots.Common.API.Model.UserService;

namespace Slots.Common.Authentication.Flow
{
    public class LoginFlowResult
    {
        public bool IsReturningUser { get; set; }
        
        public AuthenticationResultResponse Response { get; set; }
    }
}
