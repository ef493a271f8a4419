/*
 * Reuses the base popup event sender, but once the base has subscribed it detaches the
 * OnEndFreeSpinPopup handler from the end-of-free-spins state's ParamedEntered event.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.Footer
{
    internal class Slot277PopupEventSenderComponent : PopupEventSenderComponent
    {
        #region Fields

        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        #endregion

        #region Constructor

        public Slot277PopupEventSenderComponent(IGameStateMachine<SpinResponse> stateMachine)
        {
            _stateMachine = stateMachine;
        }

        #endregion

        #region Public Methods

        public override void Subscribe()
        {
            base.Subscribe();

            // Must follow base.Subscribe, because removing the handler before it is added would
            // leave it attached.
            _stateMachine.GetEndOfFreeSpins().ParamedEntered -= OnEndFreeSpinPopup;
        }

        #endregion
    }
}
