using TelmeRia.Shared.Maas.Features.SkuReward;

namespace TelmeRia.Shared.Maas.Events
{
    // The SKU rewards of a Maas machine's response: the one just finished and the next one.
    public class MaasMachineNextRewardsDataEvent
    {
        public SkuRewardData FinishedSkuReward { get; }
        public SkuRewardData NextSkuReward { get; }

        public MaasMachineNextRewardsDataEvent(SkuRewardData finishedSkuReward, SkuRewardData nextSkuReward)
        {
            FinishedSkuReward = finishedSkuReward;
            NextSkuReward = nextSkuReward;
        }
    }
}
