/*
 * Holds the ID token from Google sign-in, sent to the user service.
 */
namespace Slots.Common.Authentication.Flow
{
    public class GoogleUserInfo
    {
        public string Token { get; set; }
    }
}
