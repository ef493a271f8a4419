/*
 * Enables or dims the spin progress around free spins by listening to state-machine events.
 * Entering either Scatter or FreeSpinRecovery disables the progress, so a recovered free-spin
 * session is treated like a fresh one. Leaving EndOfFreeSpins clears overlapping icons, re-enables
 * the progress, refreshes its spin data and then starts setting the current-bet state. The three
 * states are looked up by name in the constructor, so they must already exist in the state machine
 * when this component is created.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Common.Infra;
using Monosyne.Fsm;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    public class Slot261FreeSpinsProgressComponent : SlotComponent
    {
        /// <summary>
        /// Protected so that subclasses overriding the two handlers can drive the same facade.
        /// </summary>
        protected readonly Slot261ProgressFacade _progressFacade;

        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        private readonly BaseState _beginFs;
        private readonly BaseState _endFs;
        private readonly BaseState _recoveryFs;

        public Slot261FreeSpinsProgressComponent(IGameStateMachine stm, Slot261ProgressFacade progressFacade,
            ReelEngineOverlappingIconsController overlappingIconsController)
        {
            _progressFacade = progressFacade;
            _overlappingIconsController = overlappingIconsController;

            _beginFs = stm.GetState<BaseState>("Scatter");
            _endFs = stm.GetState<BaseState>("EndOfFreeSpins");
            _recoveryFs = stm.GetState<BaseState>("FreeSpinRecovery");
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _beginFs.Entered += OnFreeSpinsBegin;
            _recoveryFs.Entered += OnFreeSpinsBegin;
            // Subscribed on Exited rather than Entered, so the progress comes back once the state
            // machine leaves EndOfFreeSpins.
            _endFs.Exited += OnFreeSpinsEnd;
        }

        public override void Unsubscribe()
        {
            // Removes exactly the handlers Subscribe added, before the base unsubscribes. Each
            // Subscribe call adds one more copy of every handler.
            _beginFs.Entered -= OnFreeSpinsBegin;
            _recoveryFs.Entered -= OnFreeSpinsBegin;
            _endFs.Exited -= OnFreeSpinsEnd;
            
            base.Unsubscribe();
        }

        protected virtual void OnFreeSpinsBegin()
        {
            _progressFacade.SetEnabled(false);
        }

        protected virtual void OnFreeSpinsEnd()
        {
            // Overlapping icons are cleared before the progress is shown again.
            _overlappingIconsController.Clear();
            _progressFacade.SetEnabled(true);
            _progressFacade.UpdateSpinProgressData();
            // Started last, after enabling and the data refresh. The handler returns without
            // waiting for it.
            _progressFacade.SetCurrentBetStateAsync();
        }
    }
}
