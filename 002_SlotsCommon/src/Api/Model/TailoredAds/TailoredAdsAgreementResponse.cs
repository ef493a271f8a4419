/*
 * Ad agreement record for a user with optional config, asset and last-accepted values and a raw
 * status string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.TailoredAds
{
    public class TailoredAdsAgreementResponse
    {
        public long UserId { get; set; }
        public long? ConfigId { get; set; }
        public long? AssetId { get; set; }
        public string Status { get; set; }
        public long? LastAcceptedTs { get; set; }

        /// <summary>
        /// Parses Status on every read, with TailoredAdsStatus.Unknown passed as the fallback.
        /// </summary>
        public TailoredAdsStatus AdsStatus => Status.ParseValuedEnum(TailoredAdsStatus.Unknown, true);
    }
}
