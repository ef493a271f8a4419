namespace Slots.Common.MachinePurchase
{
    /// <summary>
    /// The free spins that a machine feature purchase gives.
    /// </summary>
    public class MachineFreeSpinsBenefitInfo : MachineFeatureBenefitInfoBase
    {
        public int SpinAmount { get; set; }
    }
}
