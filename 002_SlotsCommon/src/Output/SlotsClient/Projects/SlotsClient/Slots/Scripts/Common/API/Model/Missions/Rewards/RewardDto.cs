/*
 * Reward with id, status, type and its bundle of skus.
 */
namespace Slots.Common.API.Model.Missions.Rewards
{
    public class RewardDto
    {
        public string id;
        public string status;
        public string type;
        public BundleInfoDto bundleInfo;
    }
}
