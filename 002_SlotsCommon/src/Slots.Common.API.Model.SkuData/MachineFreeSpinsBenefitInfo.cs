namespace Slots.Common.API.Model.SkuData
{
    /// <summary>
    /// The reward data of a machine free spins sku: how many free spins it gives.
    /// </summary>
    public class MachineFreeSpinsBenefitInfo
    {
        public int SpinAmount { get; set; }
    }
}
