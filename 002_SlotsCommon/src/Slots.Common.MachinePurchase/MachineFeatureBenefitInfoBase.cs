namespace Slots.Common.MachinePurchase
{
    /// <summary>
    /// The benefit that a machine feature purchase gives (its bet, and the icon that shows it).
    /// </summary>
    public class MachineFeatureBenefitInfoBase
    {
        public long BetValue { get; set; }
        public string BenefitIconUrl { get; set; }
    }
}
