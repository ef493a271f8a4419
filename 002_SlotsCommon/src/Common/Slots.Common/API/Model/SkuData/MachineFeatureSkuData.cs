/*
 * Machine feature payloads. MaasMachineFeatureSkuData carries machine, asset, bet, spin, duration
 * and math fields. The abstract base leaves the feature Type to its subclasses, and
 * MachineFreeSpinsSkuData fixes that Type to CasinoFreeSpins and adds a spin count.
 */
using Monosyne.Ext;
using Slots.Common.API.Model.MachineFeatures;
using System;

namespace Slots.Common.API.Model.SkuData
{
    public class MaasMachineFeatureSkuData : IMaasMachineFeatureSkuData
    {
        public int MachineId { get; set; }

        public long AssetId { get; set; }

        public int BetMultiplier { get; set; }

        public int BetBase { get; set; }

        public int SpinAmount { get; set; }

        public long? DurationMs { get; set; }

        public string MathId { get; set; }

        public override string ToString()
        {
            // Formats the record as machine/math/betBase, for example 12/m1/100; a null MathId
            // leaves the middle segment empty.
            return $"{MachineId}/{MathId}/{BetBase}";
        }
    }

    public abstract class MachineFeatureSkuDataBase : IMachineFeatureSkuData
    {
        public int MachineId { get; set; }

        public abstract MachineFeatureType Type { get; }

        public long BetBase { get; set; }

        public override string ToString()
        {
            // Uses the same layout, with the String() form of the feature type in the middle
            // segment.
            return $"{MachineId}/{Type.String()}/{BetBase}";
        }
    }

    public class MachineFreeSpinsSkuData : MachineFeatureSkuDataBase
    {
        public override MachineFeatureType Type => MachineFeatureType.CasinoFreeSpins;

        public int SpinAmount { get; set; }
    }
}
