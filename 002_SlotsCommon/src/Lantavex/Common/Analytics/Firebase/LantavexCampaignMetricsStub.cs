/*
 * Campaign metrics implementation whose level-up and Facebook-connect calls do nothing.
 */
namespace Slots.Common.Analytics.Firebase
{
    public class LantavexCampaignMetricsStub : ILantavexCampaignMetrics
    {
        public void LogLevelUp(int level)
        {
        }

        public void FacebookConnect()
        {
        }
    }
}
