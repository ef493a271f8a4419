using Slots.Common.BaseGameSku;

namespace Slots.Common.MachinePurchase
{
    /// <summary>
    /// The benefit that a machine feature purchase gives (its bet, the icon that shows it, and the machine's texts for its tooltip).
    /// </summary>
    public class MachineFeatureBenefitInfoBase
    {
        public long BetValue { get; set; }
        public string BenefitIconUrl { get; set; }
        public BaseGameSkuFeatureLabel MachineLabel { get; set; }
    }
}
