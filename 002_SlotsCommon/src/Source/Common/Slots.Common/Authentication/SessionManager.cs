/*
 * A settable holder for the current API session, plus an event object whose session value is set
 * once, at construction.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.Authentication
{
    public class SessionManager
    {
        public ApiSessionInfo Session { get; set; }
    }

    public class AuthenticationSessionChangedEvent
    {
        public ApiSessionInfo SessionInfo { get; private set; }

        public AuthenticationSessionChangedEvent(ApiSessionInfo sessionInfo)
        {
            SessionInfo = sessionInfo;
        }
    }
}
