/*
 * Read-only fields giving a machine feature's type, its machine and a long base bet.
 */
using System;
using Slots.Common.API.Model.MachineFeatures;

namespace Slots.Common.API.Model.SkuData
{
    public interface IMachineFeatureSkuData
    {
        MachineFeatureType Type { get; }
        int MachineId { get; }
        long BetBase { get; }
    }
}
