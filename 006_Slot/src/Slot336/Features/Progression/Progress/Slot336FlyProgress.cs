/*
 * Flies each progressive icon on the reels to the holder node of its chest. After the configured
 * delay, for each accumulator it finds the view reel icons mapped to that accumulator's index,
 * looks up the holder by that index, and starts one move per icon. All moves of all chests run
 * together, and the method waits for every one of them. The synchronous SetProgress does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression.Progress;

/// <summary>
/// After the delay before the fly, the progressive icons on the reels fly to their chests (each chest's icons by the
/// config's mapping, to its holder).
/// </summary>
public class Slot336FlyProgress : IProgress<Slot237ProgressData>
{
    private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
    private readonly ISlot336ProgressiveConfig _progressiveConfig;
    private readonly ISlot237FlyProgressProcessor _progressProcessor;
    private readonly ISlotSceneProvider _slotSceneProvider;

    public Slot336FlyProgress(IList<ISlot237ProgressAccumulatorProgressData> accumulators, ISlot336ProgressiveConfig progressiveConfig,
        ISlot237FlyProgressProcessor progressProcessor, ISlotSceneProvider slotSceneProvider)
    {
        _accumulators = accumulators;
        _progressiveConfig = progressiveConfig;
        _progressProcessor = progressProcessor;
        _slotSceneProvider = slotSceneProvider;
    }

    public void SetProgress(Slot237ProgressData data)
    {
    }

    public async Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
    {
        await Task.Delay(_progressiveConfig.DelayBeforeFly, token);

        var tasks = new List<Task>();
        foreach (var accumulator in _accumulators)
        {
            var icons = data.ViewReels.Find(_progressiveConfig.IconsToChestMapping[accumulator.Index]);
            // The index fills the format's placeholder: a format of "holder_{0}" gives "holder_2"
            // for accumulator 2.
            var target = _slotSceneProvider.SlotScene.FindById<ContainerNode>(string.Format(_progressiveConfig.ChestHolderFormat, accumulator.Index));
            // A chest with no matching icons adds no task.
            tasks.AddRange(icons.Select(icon => _progressProcessor.MoveProgressToAsync(icon, target, token)));
        }

        // Waits for every move started above, under the same token.
        await Task.WhenAll(tasks).WithCancellation(token);
    }
}
