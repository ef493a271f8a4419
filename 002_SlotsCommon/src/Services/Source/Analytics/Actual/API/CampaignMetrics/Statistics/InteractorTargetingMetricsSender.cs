using Monosyne.Utils.ContentCollections;
using Slots.Common.Analytics.CampaignMetrics.Trigger;

namespace Slots.Common.Analytics
{
    public interface ILantavexCampaignMetrics
    {
        void LogLevelUp(int level);
        void FacebookConnect();
    }
}
