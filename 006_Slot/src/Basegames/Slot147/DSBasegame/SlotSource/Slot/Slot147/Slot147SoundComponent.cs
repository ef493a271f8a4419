/*
 * Silences the current spin loop while the good fortune feature plays and restores it afterwards.
 * Both handlers check free spins first, then auto spins, then fall back to the regular start spin
 * sound. Because the order is the same, an end restores whatever the start stopped, as long as the
 * spin mode has not changed in between.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot147;

internal class Slot147SoundComponent : AlternativeAutoSpinsSoundComponent, IListener<Slot147Events.GoodFortuneStart>, IListener<Slot147Events.GoodFortuneEnd>
{
    public Slot147SoundComponent(SlotStateListenerComponent stateListener, string freeSpinSoundName, string autoSpinSoundName)
        : base(stateListener, freeSpinSoundName, autoSpinSoundName)
    {
    }

    public void Handle(Slot147Events.GoodFortuneStart message)
    {
        // Free spins take priority, so in free spins the auto spin sound is left untouched.
        if (_stateListener.IsFreeSpins)
        {
            StopFreeSpinsBgSound();
            return;
        }
        
        if (_stateListener.IsAutoSpins)
        {
            StopAutoSpinSound();
            return;
        }

        MachineEnvironment.RegularSpinSoundModel.GetStartSpinSound().Stop();
    }

    public void Handle(Slot147Events.GoodFortuneEnd message)
    {
        if (_stateListener.IsFreeSpins)
        {
            PlayFreeSpinsBgSound();
            return;
        }
        
        if (_stateListener.IsAutoSpins)
        {
            PlayAutoSpinSound();
            return;
        }

        // Only reached outside both free spins and auto spins, matching the Stop call in the start
        // handler.
        MachineEnvironment.RegularSpinSoundModel.GetStartSpinSound().Play();
    }
}
