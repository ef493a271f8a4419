/*
 * Shows free-spin start and end popups and pauses the game state machine until they close.
 * Entering Scatter checks a condition built in Initialize and may send a Start message. Entering
 * EndOfFreeSpins sends End. Each message carries an Awaiter, and the machine is resumed only after
 * that awaiter's task completes. Subclasses can change the condition, the count of awarded spins,
 * the message sent or what happens after closing.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    internal class PopupEventSenderComponent : SlotComponent
    {
        /// <summary>
        /// Created in Initialize, so Initialize must run before any Scatter entry reaches
        /// ScatterOnParamedEntered.
        /// </summary>
        private ICondition<SpinResponse, SpinResponse> _startFreeSpinsCondition;

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Scatter.ParamedEntered += ScatterOnParamedEntered;
            GameStateMachine.EndOfFreeSpins.ParamedEntered += OnEndFreeSpinPopup;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Scatter.ParamedEntered -= ScatterOnParamedEntered;
                GameStateMachine.EndOfFreeSpins.ParamedEntered -= OnEndFreeSpinPopup;
            }

            base.Unsubscribe();
        }

        public override void Initialize()
        {
            base.Initialize();
            _startFreeSpinsCondition = new FuncCondition<SpinResponse, SpinResponse>(IsStartFreeSpins);
        }

        protected virtual bool IsStartFreeSpins(SpinResponse current, SpinResponse previous)
        {
            // For example, a scatter of type "MINI_GAME" or "PAYING", or a response with no
            // previous response, shows no start popup.
            return current.ScatterType != "MINI_GAME" && current.ScatterType != "PAYING"
                                                      && previous != null;
        }

        protected virtual void ScatterOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            if (_startFreeSpinsCondition.IsSatisfied(current, previous))
            {
               OnStartFreeSpinPopup(current, previous);
            }
        }

        /// <summary>
        /// Being async void, the state machine event returns at the await, and the rest runs when
        /// the popup's awaiter completes.
        /// </summary>
        protected virtual async void OnEndFreeSpinPopup(SpinResponse current, SpinResponse previous)
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new End(
                awaiter,
                current.FreeSpinsAmount,
                current.TotalFreeSpins,
                current.freeSpinModeId));
            await awaiter.Task;
            GameStateMachine.Resume();
        }

        protected virtual async void OnStartFreeSpinPopup(SpinResponse current, SpinResponse previous)
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
            var extraFreeSpinsQuantity = CalculateFreeSpinsQuantity(current, previous);
            // Spins already played come from the previous response; with no previous response the
            // popup shows 0.
            var currentFreeSpins = previous?.CurrentFreeSpins ?? 0;
            
            SendFreeSpinsStartEvent(awaiter, currentFreeSpins, current.TotalFreeSpins, extraFreeSpinsQuantity,
                current.freeSpinModeId);

            await awaiter.Task;
            ProcessAfterStartFreeSpinPopupClosed();
        }

        protected virtual void SendFreeSpinsStartEvent(Awaiter awaiter, int currentFreeSpins, int totalFreeSpins, int freeSpinsAmount, int freeSpinModeId)
        {
            MachineEnvironment.EventAggregator.SendMessage(new Start(awaiter, currentFreeSpins, totalFreeSpins, freeSpinsAmount, freeSpinModeId));
        }

        protected virtual void ProcessAfterStartFreeSpinPopupClosed()
        {
            GameStateMachine.Resume();
        }

        /// <summary>
        /// The count awarded is the growth in the free-spin list, plus one when TotalFreeSpins is
        /// larger than the list. For example, with a previous count of 3, a current count of 8 and
        /// a total of 10, the result is 5 + 1 = 6; with a total of 8 it is 5; with no growth it is
        /// 0.
        /// </summary>
        protected virtual int CalculateFreeSpinsQuantity(SpinResponse current, SpinResponse previous)
        {
            var fsCount = 0;
            int prevFreeSpinsCount = previous?.FreeSpins.Count ?? 0;
            int tempFSCount = current.FreeSpins.Count - prevFreeSpinsCount;
            if (tempFSCount > 0)
            {
                fsCount = current.TotalFreeSpins > current.FreeSpins.Count
                    ? tempFSCount + 1
                    : tempFSCount;
            }
            return fsCount;
        }
    }
}
