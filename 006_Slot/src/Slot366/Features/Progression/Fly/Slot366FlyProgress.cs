/*
 * Animates progression by flying icons into chest targets. SetProgressAsync first puts every
 * scatter into its win state. For each accumulator it then looks up the accumulator index in
 * IconsToChestMapping and finds the matching icons in the data's view reels. Icons on reels below
 * the configured reel count each get one fly toward the chest holder named by the chest format.
 * All flies across all accumulators run together, and the returned task completes when every one
 * has finished or the token is cancelled.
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
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression.Fly
{ 
    public class Slot366FlyProgress : IProgress<Slot237ProgressData>
    {
        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly Slot366ProgressionConfig _progressionConfig;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly ISlot237FlyProgressProcessor _progressProcessor;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Slot366ScatterController _scatterController;

        public Slot366FlyProgress(
            IList<ISlot237ProgressAccumulatorProgressData> accumulators,
            Slot366ProgressionConfig progressionConfig,
            ISlot237FlyProgressProcessor progressProcessor,
            ISlotSceneProvider slotSceneProvider,
            Slot366ScatterController scatterController,
            Slot366ParamsConfig paramsConfig)
        {
            _accumulators = accumulators;
            _progressionConfig = progressionConfig;
            _progressProcessor = progressProcessor;
            _slotSceneProvider = slotSceneProvider;
            _scatterController = scatterController;
            _paramsConfig = paramsConfig;
        }
        public void SetProgress(Slot237ProgressData data)
        {
            
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            var tasks = new List<Task>();
            // Scatters are switched to their win state before any fly starts, while the fly tasks
            // are still being built.
            _scatterController.WinAllScatters();
            foreach (var accumulator in _accumulators)
            {
                var idx = _progressionConfig.IconsToChestMapping[accumulator.Index];
                // Icons on reels at or past ReelCount are dropped. For example, with a ReelCount
                // of 5 an icon on reel 5 gets no fly.
                var icons = data.ViewReels.Find(idx).Where(x => x.Reel < _paramsConfig.ReelCount).ToList();
                // An accumulator with no matching icons adds a task that is already complete,
                // because WhenAll over an empty set finishes at once.
                tasks.Add(GetFlyingActionAsync(icons, accumulator.Index, token).WithCancellation(token));
            }
            return Task.WhenAll(tasks);
        }

        private Task GetFlyingActionAsync(IList<IconIndex> iconIndexes, int chestIndex, CancellationToken token)
        {
            // Each selected icon is handed to the fly processor, and that processor decides the
            // fly's state and performs the move.
            return Task.WhenAll(
                iconIndexes.Select(
                    icon => _progressProcessor.MoveProgressToAsync(
                        icon, 
                        GetChestTarget(chestIndex),
                        token)))
                .WithCancellation(token);
        }
        
        private AbstractNode GetChestTarget(int index)
        {
            // The accumulator index fills the placeholder in ChestHolderFormat to form the id of
            // the target container.
            var targetName = string.Format(_progressionConfig.ChestHolderFormat, index);
            // The target is looked up once per icon, because GetChestTarget is called inside the
            // per-icon selector.
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(targetName);
        }
    }
}
