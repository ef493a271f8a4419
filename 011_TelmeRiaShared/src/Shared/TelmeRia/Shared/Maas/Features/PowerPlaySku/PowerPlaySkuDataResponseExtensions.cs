using TelmeRia.Shared.Maas.Api.Dto.PowerPlay;
using TelmeRia.Shared.Maas.Model;
using Monosyne.Ext;

namespace TelmeRia.Shared.Maas.Features.PowerPlaySku
{
    public static class PowerPlaySkuDataResponseExtensions
    {
        /// <summary>
        /// The power play SKU is over with this response: the response names the power play spins as the SKU reward
        /// that finished (the power spin it came with is the last one).
        /// </summary>
        public static bool IsFinished(this IPowerPlaySkuDataResponse response, PowerPlayDto powerSpin)
        {
            return powerSpin != null && response.FinishedSkuReward?.RewardType == MaasRewardType.PowerPlaySpins.String();
        }
    }
}
