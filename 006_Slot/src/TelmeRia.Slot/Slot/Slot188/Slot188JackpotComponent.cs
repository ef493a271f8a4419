using System.Collections.Generic;
using Slots.Common;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot171;

namespace TelmeRia.Slot.Slot.Slot188
{
    /// <summary>
    /// Slot 188's jackpot panel, 171's: the bingo's diamonds set the active jackpot and play the won one (Slot171Events);
    /// after a won jackpot (Slot188Events.AfterJackpotWin) the panel items go back to their states.
    /// </summary>
    internal class Slot188JackpotComponent : Slot171JackpotComponent, IListener<Slot188Events.AfterJackpotWin>
    {
        public Slot188JackpotComponent(IList<int> jackpotProgressiveIds, Slot188Config slotConfig, IGameStateMachine<SpinResponse> stateMachine)
            : base(jackpotProgressiveIds, slotConfig, stateMachine)
        {
        }

        public void Handle(Slot188Events.AfterJackpotWin message)
        {
            SetJackpotItemsToState();
        }
    }
}
