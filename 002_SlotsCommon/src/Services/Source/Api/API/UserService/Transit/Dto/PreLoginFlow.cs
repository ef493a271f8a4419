/*
 * Names the pre-login flows numbered 2 to 4. The default 0 is unnamed.
 */
namespace Slots.Common.API.Model.UserService
{
    public enum PreLoginFlow
    {
        StandaloneLoginScreen = 2,
        NewLoginScreen = 3,
        DirectLogin = 4
    }
}
