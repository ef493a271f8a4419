using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// The start popup of the newer slots: shown through the popup manager (IStartSlotPopupController) when the
    /// machine goes from init to idle, if the validator allows it for the start response. Slot307 had it first,
    /// under the name Slot307StartSlotPopupComponent.
    /// </summary>
    public class StartSlotPopupComponentNew : Slot307StartSlotPopupComponent
    {
        public StartSlotPopupComponentNew(IStartSlotPopupController startSlotController, IStartSlotPopupValidator validator,
            IGameStateMachine<SpinResponse> gameStateMachine, IStartGameResponseProvider startGameResponseProvider,
            IStageHolder stageHolder)
            : base(startSlotController, validator, gameStateMachine, startGameResponseProvider, stageHolder)
        {
        }
    }
}
