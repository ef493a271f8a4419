/*
 * Extends the Slot196 jackpot panel for this slot. It always starts jackpot animations with
 * doNotCount forced to true. When a JackpotEvents.Won message arrives, it lowers that jackpot's
 * displayed value by its prize pool.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events.Jackpot;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using Slots.Common;


namespace TelmeRia.Slot.Slot.Slot283
{
    using Core.BaseGame.GameStateMachine;
    using TelmeRia.Slot.SlotCommon.Slot125.Config;
    using Slot196;

    internal class Slot283JackpotComponent: Slot196JackpotComponent, IListener<JackpotEvents.Won>
    {
        public Slot283JackpotComponent(IList<int> jackpotProgressiveIds, IJackpotConfig slotConfig, Core.BaseGame.GenericStateMachine.IGameStateMachine<SpinResponse> stateMachine)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
        }

        /// <summary>
        /// Ignores the caller's argument and always passes true.
        /// </summary>
        protected override void StartJackpotsAnimations(bool doNotCount = false)
        {
            base.StartJackpotsAnimations(true);
        }

        public void Handle(JackpotEvents.Won message)
        {
            ResetJackpotProgress(message.JackpotId);
        }
        
        private void ResetJackpotProgress(int jackpotId)
        {
            Slot125JackpotPanelItem jackpotPanelItem = JackpotItems[jackpotId];
            // jackpotId is used directly as the key into JackpotItems; for example, CurValue 1500
            // with PrizePool 1000 becomes 500.
            jackpotPanelItem.CurValue = jackpotPanelItem.CurValue - jackpotPanelItem.PrizePool;
        }
    }
}
