using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot178
{
    /// <summary>
    /// The jackpot panel of slot 178 (and 219): slot 137's jackpots on the machine's jackpot config, the mega jackpot's
    /// lock following the denomination.
    /// </summary>
    internal class Slot178JackpotComponent : Slot137JackpotComponent
    {
        public Slot178JackpotComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            IJackpotConfig jackpotConfig,
            IDenominationHelper denominationHelper,
            IMachineOpenPopupManager machineOpenPopupManager,
            IStageHolder stageHolder)
            : base(responseProvider, stateMachine, jackpotConfig, denominationHelper, machineOpenPopupManager, stageHolder)
        {
        }
    }
}
