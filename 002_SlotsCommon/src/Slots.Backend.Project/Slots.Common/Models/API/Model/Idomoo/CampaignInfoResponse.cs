/*
 * Campaign info with get-only members set only through the constructor; the per-key view counts
 * sit in a private map, stored as passed, and are read through GetViewedMapValue.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Idomoo
{
    public class CampaignInfoResponse
    {
        public string CampaignId { get; }
        public string LandingPage { get; }
        public string Video { get; }
        public string CampaignName { get; }
        private Dictionary<string, int> ViewedMap { get; }

        public CampaignInfoResponse(string campaignId, string landingPage, string video, string campaignName, Dictionary<string, int> viewedMap)
        {
            this.CampaignId = campaignId;
            this.LandingPage = landingPage;
            this.Video = video;
            this.CampaignName = campaignName;
            this.ViewedMap = viewedMap;
        }

        public int GetViewedMapValue(string key)
        {
            // A missing key gives 0 instead of throwing; the map must be non-null, since
            // ContainsKey is called on it directly.
            if (!ViewedMap.ContainsKey(key))
                return 0;

            return ViewedMap[key];
        }
    }
}
