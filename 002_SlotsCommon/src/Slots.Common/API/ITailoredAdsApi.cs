using System.Threading.Tasks;
using Slots.Common.API.Model.TailoredAds;

namespace Slots.Common.API
{
    public interface ITailoredAdsApi
    {
        /// <summary>
        /// Gets personalized status.
        /// </summary>
        /// <returns>Task.</returns>
        Task<TailoredAdsAgreementResponse> GetStatusAsync();
        
        /// <summary>
        /// Changes personalised status.
        /// </summary>
        /// <param name="configId">Specific tracking permission.</param>
        /// <param name="accepted">Is accepted.</param>
        Task<TailoredAdsAgreementResponse> SetStatusAsync(long? configId, bool accepted);
    }
}
