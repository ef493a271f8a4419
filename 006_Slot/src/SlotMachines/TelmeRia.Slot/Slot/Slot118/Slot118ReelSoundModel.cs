/*
 * Swaps the reel sounds between the main slot and the mini-slots. SwitchSound stores the slot
 * index. It initializes and shows the "minislot" sound container for any non-zero index, or hides
 * and deinitializes it for 0, and then stops every sound player inside it. GetStartSpinSound uses
 * the default model for the main slot. Otherwise it picks "reels_spin_{index + 1}", so slot 2
 * plays reels_spin_3.
 */
using System.Collections.Generic;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.Sounds;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot118;

internal class Slot118ReelSoundModel : CustomAnticipatorsReelSoundModel
{
    private readonly ContainerNode _soundScene;
    private ContainerNode _miniSlotSounds;

    protected int _slotIndex;
    /// <summary>
    /// Looked up once by id in the sound scene and cached.
    /// </summary>
    protected ContainerNode MiniSlotSounds => _miniSlotSounds ??= _soundScene.FindById<ContainerNode>("minislot");

    public Slot118ReelSoundModel(IReelSoundModel defaultModel,
        List<Dictionary<int, SoundPlayerNode>> anticipators, ContainerNode soundScene)
        : base(defaultModel, anticipators)
    {
        _soundScene = soundScene;
    }

    public void SwitchSound(int slotIndex)
    {
        _slotIndex = slotIndex;
        // Initialize and Deinitialize run only on a change of state, so repeated calls with the
        // same kind of index do nothing there.
        if (_slotIndex == 0)
        {
            if (MiniSlotSounds.IsInitialized)
            {
                MiniSlotSounds.Hidden = true;
                MiniSlotSounds.Deinitialize();
            }
        }
        else if (!MiniSlotSounds.IsInitialized)
        {
            _miniSlotSounds.Initialize();
            MiniSlotSounds.Hidden = false;
        }

        // Runs on every switch, including into the main slot, so no mini-slot sound keeps playing.
        StopSounds();
    }

    private void StopSounds()
    {
        foreach (var soundPlayerNode in MiniSlotSounds.FindByType<SoundPlayerNode>())
        {
            soundPlayerNode.Stop();
        }
    }

    public override SoundPlayerNode GetStartSpinSound()
    {
        if (_slotIndex == 0)
        {
            return _defaultModel.GetStartSpinSound();
        }
        return MiniSlotSounds.BfSearch($"reels_spin_{_slotIndex + 1}").ExtractSound();
    }
}
