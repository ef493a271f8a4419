using System.Collections.Generic;
using TelmeRia.Core.Lines;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The params of a multi engine slot (each engine's params and line model) as a service.</summary>
    public class MultiEngineSlotParamsDecoratorComponent : SlotComponent, IMultiEngineSlotParams
    {
        private IMultiEngineSlotParams SlotParams => ((MultiEngineMachineEnvironment)MachineEnvironment).MultiSlotParams;

        public IReadOnlyList<IGraphicsSlotParams> Params => SlotParams.Params;
        public IReadOnlyList<ILineModel> MultiLineModels => SlotParams.MultiLineModels;
    }
}
