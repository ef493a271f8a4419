/*
 * Connects the game state machine's scatter state to the sticky icon controller. Subscribe hooks
 * the scatter state's parameterised entering event and its exited event. On entering, sticky icons
 * are shown unless the free spins retrigger condition is satisfied. On exit, the reel icons are
 * restored. Unsubscribe removes the same handlers before calling the base unsubscribe.
 */
namespace TelmeRia.Slot.Slot.Slot285.Sticky
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Shared.Popups.FreeSpins.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Slot.Components;
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    
    public class Slot285StickyIconComponent : SlotComponent
    {
        private readonly ICondition _isFreeSpinsReTrigger;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot285StickyIconsController _stickyIconsController;

        public Slot285StickyIconComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Slot285StickyIconsController stickyIconsController,
            IConditionProvider conditionProvider)
        {
            this._stateMachine = stateMachine;
            this._stickyIconsController = stickyIconsController;
            this._isFreeSpinsReTrigger = conditionProvider.GetCondition<ICondition>(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup);
        }

        /// <summary>
        /// Fetched from the state machine on every access, so Subscribe and Unsubscribe each
        /// resolve the scatter state again.
        /// </summary>
        private TelmeRia.Core.BaseGame.GameStateMachine.States.ResponseState<SpinResponse> Scatter =>
            this._stateMachine.GetScatter();

        public override void Subscribe()
        {
            base.Subscribe();
            this.Scatter.ParamedEntering += this.ScatterOnParamedEntering;
            this.Scatter.Exited += this.ScatterOnExited;
        }

        public override void Unsubscribe()
        {
            this.Scatter.ParamedEntering -= this.ScatterOnParamedEntering;
            this.Scatter.Exited -= this.ScatterOnExited;

            base.Unsubscribe();
        }

        private void ScatterOnExited()
        {
            // Runs on every exit, including exits after a retrigger where no sticky icons were
            // shown.
            this._stickyIconsController.RestoreIcons();
        }

        private void ScatterOnParamedEntering(SpinResponse current, SpinResponse previous)
        {
            // The retrigger condition is read when the state is entered, not when the component is
            // constructed.
            if (!this._isFreeSpinsReTrigger.IsSatisfied())
            {
                // The returned task is not awaited, so the handler returns before the overlays
                // finish appearing.
                this._stickyIconsController.ShowStickyIcons();
            }
        }
    }
}
