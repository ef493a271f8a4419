/*
 * Request payload built from an optional config id and an accepted flag, sent as consentValue.
 */
namespace Slots.Common.API.Model.TailoredAds
{
    public class TailoredAdsSetAgreementRequest
    {
        public long? configId;
        public bool consentValue;

        public TailoredAdsSetAgreementRequest(long? configId, bool accepted)
        {
            this.configId = configId;
            consentValue = accepted;
        }
    }
}
