/*
 * Flies a lightning effect from each matching icon to its chest. After waiting DelayBeforeFly, it
 * finds the view-reel icons mapped to each accumulator's chest. It hands each icon, with that
 * chest's node, to the fly processor. Flights for all accumulators run concurrently, and the
 * method completes when the last one finishes.
 */
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot355.Configs;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Progress
{
    public class Slot355FlyProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly Slot355ProgressiveConfig _progressiveConfig;
        private readonly ISlot237FlyProgressProcessor _progressProcessor;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot355FlyProgress(
            IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            Slot355ProgressiveConfig progressiveConfig,
            ISlot237FlyProgressProcessor progressProcessor,
            ISlotSceneProvider slotSceneProvider
        )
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
            // The wait happens once before any flight, not once per accumulator.
            await GameTimer.Wait(_progressiveConfig.DelayBeforeFly, token: token).WithCancellation(token);

            var tasks = new List<Task>();
            foreach (var accumulator in _accumulators)
            {
                var wildIndexes = _progressiveConfig.IconsToChestMapping[accumulator.Index];
                var wilds = data.ViewReels.Find(wildIndexes);
                
                var task = GetFlyingActionAsync(wilds, accumulator.Index, token).WithCancellation(token);
                tasks.Add(task);
            }

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// An accumulator with no matching icons gives Task.WhenAll an empty sequence, which
        /// completes at once.
        /// </summary>
        private Task GetFlyingActionAsync(IList<IconIndex> iconIndexes, int chestIndex, CancellationToken token)
        {
            // The chest node is looked up again for each icon rather than once per chest.
            return Task.WhenAll(iconIndexes.Select(icon =>
                    _progressProcessor.MoveProgressToAsync(icon, GetChestTarget(chestIndex), token))).WithCancellation(token);
        }
        
        private AbstractNode GetChestTarget(int index)
        {
            // string.Format puts the chest index into the format's placeholder; for example, index
            // 2 fills {0} with 2, and the result is used as the scene id.
            string path = string.Format(_progressiveConfig.ChestHolderFormat, index);

            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(path);
        }
    }
}
