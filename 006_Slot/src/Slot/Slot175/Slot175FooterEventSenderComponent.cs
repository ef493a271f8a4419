/*
 * Sends footer win messages but holds them back after a jackpot win. The flag is set from the
 * response being sent and cleared when the state machine enters MakeRequest.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotEventSenders;
    using Slots.Common.API.Model.Machine;

    internal class Slot175FooterEventSenderComponent : FooterEventSenderComponent
    {
        /// <summary>
        /// Sign that the bonus is jackpot bonus.
        /// </summary>
        private bool _isJackpotWin = false;

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The flag is read before it is updated. The response that first carries a jackpot is
            // still sent, and later ones are held back until the next request.
            if (!this._isJackpotWin)
            {
                this._isJackpotWin = this.IsJackpotWin(current);
                base.SendWinMessage(current, previous);
            }
        }

        protected override void SubscribeWinAmount()
        {
            base.SubscribeWinAmount();
            this.GameStateMachine.MakeRequest.Entering += this.OnSlotsAccelerated;
        }

        protected override void UnSubscribeWinAmount()
        {
            base.UnSubscribeWinAmount();
            this.GameStateMachine.MakeRequest.Entering -= this.OnSlotsAccelerated;
        }

        private void OnSlotsAccelerated()
        {
            this._isJackpotWin = false;
        }

        /// <summary>
        /// Sign does the client get a jackpot win.
        /// </summary>
        /// <param name="current">Current game state.</param>
        /// <returns>Jackpot flag.</returns>
        private bool IsJackpotWin(SpinResponse current)
        {
            // False for a null response or when ProgressiveStates is not a List<ProgressiveState>.
            // True only if the entry with id 0 has non-null checkpoints.
            return (current?.ProgressiveStates as List<ProgressiveState>)?.FirstOrDefault(x => x.id == 0)?.checkpoints != null;
        }
    }
}
