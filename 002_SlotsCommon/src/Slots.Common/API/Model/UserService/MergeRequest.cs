/*
 * Pairs the source and target authentication requests; T must derive from
 * AuthenticationApiRequest.
 */
namespace Slots.Common.API.Model.UserService
{
    public class MergeRequest<T> where T : AuthenticationApiRequest
    {
        public T fromAuthenticationRequest { get; set; }
        public T toAuthenticationRequest { get; set; }
    }
}
