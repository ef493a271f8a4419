/*
 * Forwards level-up and Facebook-connect events to the campaign metrics service without blocking
 * the caller. Each call logs, starts the async operation through WrapAction and returns at once.
 * Failures are logged instead of being thrown.
 */
using System;
using System.Threading.Tasks;
using XLog;
using CampaignMetrics;

namespace Slots.Common.Analytics.Firebase
{
    public class LantavexCampaignMetrics : ILantavexCampaignMetrics
    {
        private readonly ICampaignMetrics _campaignMetrics;

        public LantavexCampaignMetrics(ICampaignMetrics campaignMetrics)
        {
            _campaignMetrics = campaignMetrics;
        }
        
        public void LogLevelUp(int level)
        {
            Log.Info($"Log level up to firebase");
            WrapAction(() => _campaignMetrics.LogLevelUpAsync(new CampaignMetrics.Models.LevelUp
            {
                Level = level
            }));
        }
        
        public void FacebookConnect()
        {
            Log.Info($"Log facebook connect to firebase");
            WrapAction(() => _campaignMetrics.LogFacebookConnectAsync());
        }
        /// <summary>
        /// The method is async void, so callers cannot await it or see when it finishes. The try
        /// block therefore must catch every exception, including one thrown synchronously by
        /// Invoke. ConfigureAwait(false) lets the rest continue off the caller's context.
        /// </summary>
        private static async void WrapAction(Func<Task> asyncAction)
        {
            try
            {
                await asyncAction
                    .Invoke()
                    .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.Error("Unable to send CampaignMetricsEvent", e);
            }
        }
        private static readonly Logger Log = LogManager.Default.GetLogger("LantavexCampaignMetrics");
    }
}
