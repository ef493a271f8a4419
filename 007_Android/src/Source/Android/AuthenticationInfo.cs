/*
 * Carries user, session and token strings; client type starts at -1.
 */
namespace Pras
{
    public class AuthenticationInfo
    {
        public string UserId;
        public string SessionId;
        public string AppUserToken;
        public int ClientType = -1;
    }
}
