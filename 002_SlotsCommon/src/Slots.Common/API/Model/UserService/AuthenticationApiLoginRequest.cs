/*
 * Authentication request with an added beforeMerge flag.
 */
namespace Slots.Common.API.Model.UserService
{
    public class AuthenticationApiLoginRequest : AuthenticationApiRequest
    {
        public bool beforeMerge { get; set; }
    }
}
