/*
 * Exposes two read-only lists: graphics slot params and line models.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Core.Lines;
    using TelmeRia.Slot.SlotCommon;
    using System.Collections.Generic;

    public interface IMultiEngineSlotParams
    {
        IReadOnlyList<IGraphicsSlotParams> Params { get; }

        IReadOnlyList<ILineModel> MultiLineModels { get; }
    }
}
