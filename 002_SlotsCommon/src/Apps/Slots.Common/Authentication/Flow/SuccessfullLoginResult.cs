/*
 * Login-flow result for a successful login, carrying the resulting authentication state.
 */
namespace Slots.Common.Authentication.Flow
{
    public class SuccessfullLoginResult : LoginFlowResult
    {
        public AuthenticationState State { get; set; }

        public bool IsNewUser
        {
            // False when no Response is attached.
            get { return Response != null && Response.firstLogin; }
        }

        public SuccessfullLoginResult(AuthenticationState state)
        {
            State = state;
        }
    }
}
