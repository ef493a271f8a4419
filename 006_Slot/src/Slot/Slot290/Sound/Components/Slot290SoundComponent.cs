/*
 * Sound component for auto-spins, free spins and respins, with this slot's default track names. It
 * ignores the bonus-finished event.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;
using ReelsEngine.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.Sound.Component
{
    internal class Slot290SoundComponent : AutoSpinsFreeSpinsSoundComponent
    {
        readonly IGameStateMachine<SpinResponse> _stateMachine;

        /// <summary>
        /// The three defaults name the free-spin, auto-spin and respin tracks passed to the base.
        /// </summary>
        public Slot290SoundComponent(IGameStateMachine<SpinResponse> stateMachine, SlotStateListenerComponent stateListener, string freeSpinSoundName = "free_spins_bg", string autoSpinSoundName = "reels_spin_1", string respinSoundName = "respin_background")
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
                _stateMachine = stateMachine;
        }
    
        /// <summary>
        /// Empty override, so whatever the base does when a bonus finishes does not happen here.
        /// </summary>
        public override void Handle(SlotEvents.BonusFinished message)
        {
        }
    }
}
