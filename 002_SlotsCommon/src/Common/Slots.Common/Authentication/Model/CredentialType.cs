/*
 * Each credential type has an explicit number with gaps between them, such as Apple 19 and Google
 * 20, and a Value string; changing a number changes that member's integer value.
 */
using Monosyne.Ext;

namespace Slots.Common.Authentication.Model
{
    public enum CredentialType
    {
        [Value("deviceId")] Standalone = 0,

        [Value("facebookId")] SocialNetwork = 3,

        [Value("oneConnect")] OneConnect = 9,

        [Value("appleId")] Apple = 19,
        
        [Value("googleId")] Google = 20,

        [Value("oneSignUp")] OneSignUp = 21,

        [Value("email")] Email = 22,
    }
}
