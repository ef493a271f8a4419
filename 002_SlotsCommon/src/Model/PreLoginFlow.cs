/*
 * Ways the app can lead into login, numbered 2 to 4.
 */
using System.Linq.Expressions;

namespace Slots.Common.Authentication.Model
{
    public enum PreLoginFlow
    {
        StandaloneLoginScreen = 2,
        NewLoginScreen = 3,
        DirectLogin = 4,
    }
}
