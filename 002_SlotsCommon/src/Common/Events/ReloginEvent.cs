/*
 * Immutable event holding the CredentialType to use for logging in again.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.Events
{
    public class ReloginEvent
    {
        public ReloginEvent(CredentialType credentialType)
        {
            CredentialType = credentialType;
        }

        public CredentialType CredentialType { get; }
    }
}
