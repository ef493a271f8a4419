/*
 * Pairs a credential type with its value as two read-only strings; Empty is a shared instance with
 * both set to empty strings.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public class CredentialParams
    {
        public string CredentialType { get; }
        public string CredentialValue { get; }

        public CredentialParams(string credentialType, string credentialValue)
        {
            CredentialType = credentialType;
            CredentialValue = credentialValue;
        }

        public static CredentialParams Empty = new CredentialParams("", "");
    }
}
