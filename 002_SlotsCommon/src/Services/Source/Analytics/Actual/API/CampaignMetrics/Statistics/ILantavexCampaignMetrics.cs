/*
 * Campaign metrics that log a reached level and a Facebook connect.
 */
using Monosyne.Utils.ContentCollections;

namespace Slots.Common.Analytics
{
    public interface ILantavexCampaignMetrics
    {
        void LogLevelUp(int level);
        void FacebookConnect();
    }
}
