/*
 * Sound component for Slot212 built on the auto-spin/free-spin base, with default background sound
 * names for free spins, auto spins and respins. While free spins are active it ignores
 * BonusFinished and PlaySound messages; outside free spins it hands them to the base handling.
 */
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Events.AutoSpinEvents;
using TelmeRia.Shared.Slot.Events;

namespace TelmeRia.Slot.Slot.Slot212
{
    internal class Slot212SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        /// <summary>
        /// Each sound name can be overridden per instance. Otherwise the defaults are passed
        /// straight to the base constructor.
        /// </summary>
        public Slot212SoundComponent(
            SlotStateListenerComponent stateListener,
            string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background") :
            base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
        }

        /// <summary>
        /// During free spins the bonus-finished sound handling is skipped entirely.
        /// </summary>
        public override void Handle(SlotEvents.BonusFinished message)
        {
            if (!IsFreeSpins)
            {
                base.Handle(message);
            }
        }

        /// <summary>
        /// Any PlaySound request that arrives during free spins is dropped instead of being
        /// forwarded.
        /// </summary>
        public override void Handle(PlaySound message)
        {
            if (!IsFreeSpins)
            {
                base.Handle(message);
            }
        }
    }
}
