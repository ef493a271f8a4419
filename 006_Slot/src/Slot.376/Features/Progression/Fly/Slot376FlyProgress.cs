/*
 * Implements the progress interface by flying icons to chest nodes. SetProgressAsync takes the
 * spin data's view reels, SetBoosterProgressAsync takes reels directly, and both go through
 * FlyToChestsAsync. For every entry of the config's icons-to-chest mapping, it finds the matching
 * icons on the reels and starts one fly per icon toward the chest node whose id comes from the
 * config's format and the chest index. All flies run in parallel; the returned task ends when they
 * all end or the token cancels. SetProgress does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress;
using TelmeRia.Slot.Slot.Slot237.Progress.Data;
using TelmeRia.Slot.Slot.Slot376.Configs;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly
{
    /// <summary>
    /// Flies the progression icons on the reels to their chests: after a spin (the progress), and when the booster
    /// zone of a power free spins mode collects them.
    /// </summary>
    public class Slot376FlyProgress : IProgress<Slot237ProgressData>
    {
        private readonly ISlot376ProgressionConfig _progressionConfig;
        private readonly ISlot237FlyProgressProcessor _progressProcessor;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot376FlyProgress(
            ISlot376ProgressionConfig progressionConfig,
            ISlot237FlyProgressProcessor progressProcessor,
            ISlotSceneProvider slotSceneProvider)
        {
            _progressionConfig = progressionConfig;
            _progressProcessor = progressProcessor;
            _slotSceneProvider = slotSceneProvider;
        }

        public void SetProgress(Slot237ProgressData data)
        {
        }

        public Task SetProgressAsync(Slot237ProgressData data, CancellationToken token)
        {
            return FlyToChestsAsync(data.ViewReels, token);
        }

        public Task SetBoosterProgressAsync(List<List<int>> viewReels, CancellationToken token)
        {
            return FlyToChestsAsync(viewReels, token);
        }

        private Task FlyToChestsAsync(List<List<int>> viewReels, CancellationToken token)
        {
            var tasks = new List<Task>();
            foreach (var chest in _progressionConfig.IconsToChestMapping)
            {
                // Find is called with the mapping's value; a chest with no matching icons adds a
                // task that completes at once.
                var icons = viewReels.Find(chest.Value);
                tasks.Add(GetFlyingActionAsync(icons, chest.Key, token));
            }

            return Task.WhenAll(tasks).WithCancellation(token);
        }

        private Task GetFlyingActionAsync(IList<IconIndex> iconIndexes, int chestIndex, CancellationToken token)
        {
            // GetChestTarget runs once per icon, so the scene search repeats for every icon of the
            // same chest.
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
            // Example: a format such as "chest_{0}" with index 2 gives the id "chest_2".
            var targetName = string.Format(_progressionConfig.ChestHolderFormat, index);
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(targetName);
        }
    }
}
