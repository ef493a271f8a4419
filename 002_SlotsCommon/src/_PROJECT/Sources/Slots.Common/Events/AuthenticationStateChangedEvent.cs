/*
 * Event carrying one AuthenticationState value, set by the constructor and read-only to code
 * outside the class.
 */
using Slots.Common.Authentication.Flow;

namespace Slots.Common.Events
{
	public class AuthenticationStateChangedEvent
	{
		public AuthenticationState AuthenticationState { get; private set; }

		public AuthenticationStateChangedEvent(AuthenticationState authenticationState)
		{
			AuthenticationState = authenticationState;
		}

	}
}
