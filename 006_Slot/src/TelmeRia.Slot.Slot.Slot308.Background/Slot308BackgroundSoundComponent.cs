/*
 * Chooses free-spin background music. Mode ids at or above the super-free-spins threshold play
 * sound index 2, auto spins play index 1, and lower modes use the base behavior. Each Slot308 path
 * stops the current free-spin background sound before posting the play state. So the base class
 * must have at least three sound names.
 */
using TelmeRia.Slot.SlotCommon;
using JetBrains.Annotations;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot308.Background;

internal class Slot308BackgroundSoundComponent : AlternativeFreeSpinsBgSoundComponent
{
    private readonly int _superFreeSpinsMode;

    public Slot308BackgroundSoundComponent(SlotStateListenerComponent stateListener, int superFreeSpinsMode,
        params string[] freeSpinSoundNames)
        : base(stateListener, freeSpinSoundNames)
    {
        _superFreeSpinsMode = superFreeSpinsMode;
    }

    protected override void PlayAutoSpinSound()
    {
        this.StopFreeSpinsBgSound();
        _freeSpinSounds[1].PostStateMachineEvent(_playSoundState);
    }

    public override void StartFreeSpinsSound(int freeSpinModeId)
    {
        // With a threshold of 3, modes 3 and 4 play the super sound, while mode 2 goes to the base
        // class.
        if (freeSpinModeId >= _superFreeSpinsMode)
        {
            PlaySuperSpinSound();
            return;
        }
        
        base.StartFreeSpinsSound(freeSpinModeId);
    }

    private void PlaySuperSpinSound()
    {
        this.StopFreeSpinsBgSound(); 
        _freeSpinSounds[2].PostStateMachineEvent(_playSoundState);
    }

    protected override void EndOfFreeSpinsOnExited()
    {
        // After free spins end, music restarts only in auto-spin mode; otherwise this override
        // starts no sound.
        if (_stateListener.IsAutoSpins)
        {
            PlayAutoSpinSound();
        }
    }
}
