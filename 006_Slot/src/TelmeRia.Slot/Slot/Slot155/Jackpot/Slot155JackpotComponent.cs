using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>
    /// The jackpot panel of slot 155 (and 176): slot 137's jackpots (the jackpot icons 23-25 and the progressive), on
    /// slot 137's config. Slot 155 has no denominations (its module registers no denomination helper): the mega
    /// jackpot's lock follows the bet.
    /// </summary>
    internal class Slot155JackpotComponent : Slot137JackpotComponent
    {
        public Slot155JackpotComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            Slot137Config slotConfig,
            IMachineOpenPopupManager machineOpenPopupManager,
            IStageHolder stageHolder)
            : base(responseProvider, stateMachine, slotConfig, new DenominationHelper(), machineOpenPopupManager, stageHolder)
        {
        }
    }
}
