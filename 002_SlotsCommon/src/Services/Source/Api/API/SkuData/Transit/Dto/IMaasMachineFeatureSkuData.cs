/*
 * Read-only fields describing a machine feature purchase: machine, bet, asset, spin count and math
 * id. DurationMs may be null.
 */
using Slots.Common.API.Model.MachineFeatures;

namespace Slots.Common.API.Model.SkuData
{
    public interface IMaasMachineFeatureSkuData
    {
        int MachineId { get; }
        int BetBase { get; }
        long AssetId { get; }
        int BetMultiplier { get; }
        int SpinAmount { get; }
        long? DurationMs { get; }
        string MathId { get; }
    }
}
