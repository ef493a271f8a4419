/*
 * Carries an optional token for OneConnect authentication; the token is null when none is given.
 */
namespace Slots.Common.Authentication.OneConnect
{
    public class OneConnectUserInfo
    {
        public string Token { get; }

        public OneConnectUserInfo(string token = null)
        {
            Token = token;
        }
    }
}
