/*
 * Pauses the free-spin or auto-spin background sound while a scatter plays and brings it back
 * afterwards. It listens for the scatter start and finish messages and reads the state listener
 * from the base class to decide which sound applies.
 */
using Slots.Common;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class AlternativeBgSoundComponentWithScatter : AlternativeCustomFreeSpinsBgSoundComponent,
    IListener<ScatterIsStarted>,
    IListener<ScatterIsFinished>
    {
        public AlternativeBgSoundComponentWithScatter(
            SlotStateListenerComponent stateListener,
            string playSoundState,
            string stopSoundState,
            params string[] freeSpinSoundNames) :
            base(
                stateListener,
                playSoundState,
                stopSoundState,
                freeSpinSoundNames)
        {

        }

        public void Handle(ScatterIsStarted message)
        {
            // The two checks are independent, so if the listener reports free spins and auto spins
            // together, both sounds stop.
            if (_stateListener.IsFreeSpins)
            {
                StopFreeSpinsBgSound();
            }

            if (_stateListener.IsAutoSpins)
            {
                StopAutoSpinSound();
            }
        }

        public void Handle(ScatterIsFinished message)
        {
            // Only one sound resumes. Free spins take priority, so when both flags are set only
            // the free-spin sound restarts.
            if (_stateListener.IsFreeSpins)
            {
                PlayFreeSpinsBgSound();
            }
            else if (_stateListener.IsAutoSpins)
            {
                PlayAutoSpinSound();
            }
        }
    }
}
