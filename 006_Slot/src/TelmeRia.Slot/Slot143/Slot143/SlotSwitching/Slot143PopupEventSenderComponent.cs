/*
 * Sends the free-spin start and end popup messages, waits for each popup's awaiter and for slot
 * switching, then resumes the game state machine. Resume is the last step in both handlers, so the
 * state machine stays paused until the popup is done and, where needed, the reels have switched.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot143.SlotSwitching
{
    internal class Slot143PopupEventSenderComponent : PopupEventSenderComponent
    {
        private readonly Slot143SwitchingHelper _slot143SwitchingHelper;

        public Slot143PopupEventSenderComponent(Slot143SwitchingHelper switchingHelper)
        {
            _slot143SwitchingHelper = switchingHelper;
        }

        protected override async void OnEndFreeSpinPopup(SpinResponse current, SpinResponse previous)
        {
            var awaiter = new Awaiter();
            // One reference is taken before sending, and the handler then awaits the awaiter's
            // task.
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new End(awaiter, current.FreeSpinsAmount,
                current.TotalFreeSpins, current.freeSpinModeId));
            
            await awaiter.Task;
            // After the end popup it always waits for the switch back to the base game slot.
            await _slot143SwitchingHelper.SlotSwitching();
            GameStateMachine.Resume();
        }
        
        protected override async void OnStartFreeSpinPopup(SpinResponse current, SpinResponse previous)
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
            int increaseFreeSpinsQuantity = CalculateFreeSpinsQuantity(current, previous);
            int previousFreeSpinsCount = previous.CurrentFreeSpins;
            MachineEnvironment.EventAggregator.SendMessage(new Start(awaiter, previousFreeSpinsCount, current.TotalFreeSpins,
                increaseFreeSpinsQuantity, current.freeSpinModeId));
            
            await awaiter.Task;

            // Only a first entry into free spins, with no previous free spins, switches the slot;
            // retriggers resume without waiting.
            if (previousFreeSpinsCount == 0)
            {
                await _slot143SwitchingHelper.SlotSwitching();
            }

            GameStateMachine.Resume();
        }
    }
}
