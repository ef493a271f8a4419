/*
 * Wraps a sequence of campaigns in a get-only property set by the constructor and stored as
 * passed.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Idomoo
{
    public class CampaignsResponse
    {
        public IEnumerable<CampaignInfoResponse> UserCampaigns { get; }

        public CampaignsResponse(IEnumerable<CampaignInfoResponse> userCampaigns)
        {
            UserCampaigns = userCampaigns;
        }
    }
}
