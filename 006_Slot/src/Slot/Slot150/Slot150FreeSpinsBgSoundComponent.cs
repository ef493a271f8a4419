/*
 * Pauses the auto-spin background sound while a bonus runs and resumes it when the bonus finishes,
 * in both cases only while auto spins are on; all other sound behaviour comes from the base
 * component.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot118;

namespace TelmeRia.Slot.Slot.Slot150
{
    class Slot150FreeSpinsBgSoundComponent : Slot118FreeSpinsBgSoundComponent, Slots.Common.IListener<SlotEvents.OnBonus>,
        Slots.Common.IListener<SlotEvents.BonusFinished>
    {
        public Slot150FreeSpinsBgSoundComponent(IGameStateMachine<SpinResponse> stateMachine, SlotStateListenerComponent stateListener)
            : base(stateMachine, stateListener)
        {
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            if (IsAutoSpins)
            {
                PlayAutoSpinSound();
            }
        }

        public void Handle(SlotEvents.OnBonus message)
        {
            if (IsAutoSpins)
            {
                StopAutoSpinSound();
            }
        }
    }
}
