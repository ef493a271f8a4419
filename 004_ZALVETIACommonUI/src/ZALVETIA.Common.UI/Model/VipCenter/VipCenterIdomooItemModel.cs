/*
 * VIP center video item built from explicit campaign and playback parameters rather than from a
 * user message. The constructor fills the base fields directly. Playback state (stopped, clicked,
 * current video) lives in settable flags that callers update.
 */
using System;
using Slots.Common.API.Model.LobbyService.InApp;
using TelmeRia.Core;
using ZALVETIA.Common.Model;

namespace ZALVETIA.Common.UI.Model.VipCenter
{
    public class VipCenterIdomooItemModel: VipCenterItemModelBase, IVipCenterVideoItemModel
    {
        public bool IsStopped { get; set; }

        public bool IsVideoClicked { get; set; }

        public VideoUrl VideoUrl { get; }        

        public bool IsCurrentVideo { get; set; }

        public string LandingPageUrl { get; }

        public string CampaignId { get; }
        public int MinimumLengthToWatchSeconds { get; }
        public int WatchedTillEndPercent { get; }
        public TimeSpan VideoInitDelay { get; }
        public UserMessage UserMessage { get; }

        public VipCenterIdomooItemModel(string campaignId, string title,
            VideoUrl videoUrl, string landingPageUrl,
            VipCenterGroupType groupType, int viewCount, int priority, int minimumLengthToWatchSeconds,
            int watchedTillEndPercent, int videoInitDelaySeconds) : base(0)
        {
            GroupType = groupType;
            Title = title;
            LandingPageUrl = landingPageUrl;
            ViewCount = viewCount;
            VideoUrl = videoUrl;
            CampaignId = campaignId;
            Priority = priority;
            MinimumLengthToWatchSeconds = minimumLengthToWatchSeconds;
            WatchedTillEndPercent = watchedTillEndPercent;
            // The delay arrives in whole seconds and is kept as a TimeSpan.
            VideoInitDelay = TimeSpan.FromSeconds(videoInitDelaySeconds);
            // InAppId is set to -1, as VipCenterPoItemModel also does, since no in-app message
            // backs this item.
            InAppId = -1;
        }
    }
}
