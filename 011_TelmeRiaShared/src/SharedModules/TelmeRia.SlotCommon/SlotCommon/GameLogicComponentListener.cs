/*
 * Forwards paytable, auto-spin and bet-line events to the reels game that Load takes from its
 * context; until Load runs, every handler does nothing, because each one null-checks that
 * reference.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Slots.Common;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using PaytableEvents = TelmeRia.Slot.Events.PaytableEvents;

namespace TelmeRia.Slot.SlotCommon
{
    public class GameLogicComponentListener : ListenerSlotComponent,
        IListener<PaytableEvents.PaytableIsOpened>,
        IListener<AutoSpinEvents.Start>,
        IListener<FooterEvents.StopAutoSpinPressed>,
        IListener<BetEvents.LinesChanged>
    {
        /// <summary>
        /// Assigned only in Load; handlers are virtual so derived listeners can change how the game
        /// reacts.
        /// </summary>
        protected BaseReelsGame _reelsGame;

        public override void Load(LoadContext context)
        {
            _reelsGame = context.ReelsGame;
        }

        #region IListener

        /// <summary>
        /// Same action as the LinesChanged handler: the game logic ends its active state.
        /// </summary>
        public virtual void Handle(PaytableEvents.PaytableIsOpened message)
        {
            _reelsGame?.GameLogic.EndActiveState();
        }

        public virtual void Handle(AutoSpinEvents.Start message)
        {
            // The event's Count goes unchanged to StartAutoSpin.
            _reelsGame?.StartAutoSpin(message.Count);
        }

        public virtual void Handle(FooterEvents.StopAutoSpinPressed message)
        {
            _reelsGame?.StopAutoSpin();
        }
        public virtual void Handle(BetEvents.LinesChanged message)
        {
            _reelsGame?.GameLogic.EndActiveState();
        }


        #endregion
    }
}
