/*
 * Extends the start-slot popup component so that it subscribes to nothing when the start-game
 * response already carries a bonus. In that case none of the base popup handling is hooked up for
 * the session.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot322.Components
{
    public class Slot322ShowStartSlotPopupComponent : Slot307StartSlotPopupComponent
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot322ShowStartSlotPopupComponent(
            IStartSlotPopupController startSlotController,
            IStartSlotPopupValidator validator,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IStartGameResponseProvider startGameResponseProvider,
            IStageHolder stageHolder)
            : base(startSlotController, validator, gameStateMachine, startGameResponseProvider, stageHolder)
        {
            // A reference is kept here because Subscribe reads the response from it.
            _startGameResponseProvider = startGameResponseProvider;
        }

        public override void Subscribe()
        {
            //if restore from start slot, no need show starting popup
            if (_startGameResponseProvider.Response.HasBonus)
                return;

            // The base subscription runs only when the start response has no bonus.
            base.Subscribe();
        }
    }
}
