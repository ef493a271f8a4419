/*
 * Login screen modes, where Login is 0 and the others follow in declared order.
 */
namespace ZALVETIA.Common.UserInterface
{
    public enum LoginScreenMode
    {
        Login,
        AppleLogin,
        FacebookLogin,
        OneConnectLogin
    }
}
