/*
 * Sound component for this slot that hands the free spin, auto spin and respin background sound
 * names to its base. It also stops the free spins background sound whenever a
 * StopFreeSpinsBgSoundEvent message reaches it.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot321.Sounds
{
    internal class Slot321SoundComponent : AutoSpinsFreeSpinsSoundComponent,
        IListener<StopFreeSpinsBgSoundEvent>
        
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot321SoundComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            SlotStateListenerComponent stateListener,
            string freeSpinSoundName = "free_spins_bg",
            string autoSpinSoundName = "reels_spin_1",
            string respinSoundName = "respin_background")
            : base(stateListener, freeSpinSoundName, autoSpinSoundName, respinSoundName)
        {
            _stateMachine = stateMachine;
        }

        /// <summary>
        /// The event carries no data; receiving it is the whole signal.
        /// </summary>
        public void Handle(StopFreeSpinsBgSoundEvent message)
        {
            StopFreeSpinsBgSound();
        }
    }
}
