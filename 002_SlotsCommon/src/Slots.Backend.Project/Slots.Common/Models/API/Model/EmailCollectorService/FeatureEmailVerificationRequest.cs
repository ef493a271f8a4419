/*
 * Request sending an email address together with a marketing-consent flag.
 */
namespace Slots.Common.API.Model.EmailCollectorService
{
    public class FeatureEmailVerificationRequest
    {
        public string emailAddress;
        public bool marketingConsent;
    }
}
