/*
 * Plays the progression sound once whenever any chest's mapped icons are on the view reels. The
 * sound player is found lazily in the sound scene by the holder name in the config, so the scene
 * is first read on the first play. SetProgress does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared;
using Slots.Common.Utils.Machines;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Progress;

/// <summary>
/// Plays the progression's sound (the sound scene's holder the config names) once when progressive icons of any chest
/// are on the reels.
/// </summary>
public class Slot336SoundProgress : IProgress<Slot237ProgressData>
{
    private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
    private readonly ISlot336ProgressiveConfig _progressiveConfig;
    private readonly IFramePulse _pulse;
    private readonly System.Lazy<SoundPlayerNode> _sound;

    public Slot336SoundProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlot336ProgressiveConfig progressiveConfig,
        ISlotSceneProvider slotSceneProvider, IFramePulse pulse)
    {
        _accumulators = accumulators;
        _progressiveConfig = progressiveConfig;
        _pulse = pulse;
        _sound = new System.Lazy<SoundPlayerNode>(() => UtilsV3.GetSound(slotSceneProvider.SoundScene.FindById<AbstractNode>(progressiveConfig.SoundHolderName)));
    }

    public void SetProgress(Slot237ProgressData data)
    {
    }

    public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
    {
        // Any stops at the first chest with a match, so a single play covers any number of
        // matching chests.
        if (_accumulators.Any(accumulator => data.ViewReels.Find(_progressiveConfig.IconsToChestMapping[accumulator.Index]).Count > 0))
        {
            // The returned task follows the play animation.
            return _pulse.StartActionAsync(_sound.Value.GetPlaySoundAnimation(), token);
        }

        // With no matching icons nothing plays, and the task is already complete.
        return Task.CompletedTask;
    }
}
