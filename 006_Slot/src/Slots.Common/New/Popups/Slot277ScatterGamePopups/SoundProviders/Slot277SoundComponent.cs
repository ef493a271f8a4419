/*
 * Sound component that keeps the base alternative auto-spin sound handling and passes the free
 * spin and auto-spin sound names through. It overrides the OnBonus and BonusFinished handlers with
 * empty bodies, so those two events trigger nothing here.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot277.Sound
{
    internal class Slot277SoundComponent : AlternativeAutoSpinsSoundComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot277SoundComponent(
            SlotStateListenerComponent stateListener,
            IGameStateMachine<SpinResponse> stateMachine,
            string freeSpinSoundName,
            string autoSpinSoundName) 
            : base(stateListener, freeSpinSoundName, autoSpinSoundName)
        {
            _stateMachine = stateMachine;
        }

        public override void Handle(SlotEvents.OnBonus message)
        {
        }

        public override void Handle(SlotEvents.BonusFinished message)
        {
        }
    }
}
