/*
 * Async contract for campaigns: listing them, and marking one as viewed with a view type string.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Idomoo;

namespace Slots.Common.API
{
    public interface IIdomooApi
    {
        Task SetViewedAsync(string campaignId, string viewType);

        Task<CampaignsResponse> GetCampaignsAsync();
    }
}
