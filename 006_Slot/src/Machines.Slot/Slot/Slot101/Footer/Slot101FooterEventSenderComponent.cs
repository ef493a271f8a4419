/*
 * Changes two footer messages for this machine. The decelerate message is held back when any
 * visible reel of the current spin holds symbol 14 or 15. The win message is held back when any
 * progressive state carries checkpoints. Otherwise the base decelerate logic runs, or a plain Win
 * event is sent with the win and free-spin amounts.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot101.Footer
{
    internal class Slot101FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected override void SendDecelerateMessage()
        {
            var spinResult = MachineEnvironment.ResponseWrapper.SpinResult;

            // Without a spin result, the base decelerate message is always sent.
            if (spinResult != null && spinResult.viewReels.Any(reel => reel.Contains(14) || reel.Contains(15)))
            {
                return;
            }
            
            base.SendDecelerateMessage();
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            var progressiveStates = (List<ProgressiveState>)(object)current.ProgressiveStates;
            // A null list makes the comparison null rather than true, so the Win event is still
            // sent.
            if (progressiveStates?.Any(t => t.checkpoints != null) == true)
            {
                return;
            }
            
            MachineEnvironment.EventAggregator.SendMessageAsync(new Win(current.WinAmount, current.FreeSpinsAmount));
        }
    }
}
