/*
 * Vault state: id, seed, cap and whether it is reached, multipliers, a cut-price flag and a
 * version. The reset countdown and days indicator are nullable, so they may be absent.
 */
namespace Slots.Common.API.Model.Vault2
{
    public class InfoResponse
    {
        public string VaultId { get; set; }
        public long Seed { get; set; }
        public long Cap { get; set; }
        public bool CapReached { get; set; }
        public long? ResetSecondsLeft { get; set; }
        public long? DaysToResetIndicator { get; set; }
        public double KickstartMultiplier { get; set; }
        public double SuperSizedMultiplier { get; set; }
        public bool CutPriceAvailable { get; set; }
        
        public long Version { get; set; }
    }
}
