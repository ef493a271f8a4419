/*
 * Same shape as Rewards.ActivateRewardRequest, but in the MachineFeatures namespace.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.MachineFeatures
{
    public class ActivateRewardRequest
    {
        public string rewardId;
    }
}
#pragma warning restore 1591
