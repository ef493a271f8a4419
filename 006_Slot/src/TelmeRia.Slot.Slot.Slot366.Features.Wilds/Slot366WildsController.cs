/*
 * After a spin with winning lines, merges runs of wild icons on each reel into a single wild and
 * animates the change. GetReplacementIcons picks the reels where at least one wild sits on a
 * non-scatter win line and asks the replacements provider for new icon ids. SetReplacements writes
 * those ids to the active engine, to the response's ViewReels and to the win lines' positions. The
 * same replacements are applied before and after the transition animation, so the changed data
 * stays in place even if the animation is cancelled or fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Features.Wilds
{
    public class Slot366WildsController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot366WildsReplacementsProvider _replacementsProvider;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Icon id searched for in the view reels and whose sound plays during the transition.
        /// </summary>
        private readonly int _wildIcon;
        /// <summary>
        /// Id the provider gives to cells emptied by a merge; such cells are not animated and are
        /// not used as win-line targets.
        /// </summary>
        private readonly int _emptyIcon;

        public Slot366WildsController(IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot366WildsReplacementsProvider replacementsProvider,
            IFramePulse framePulse,
            int wildIcon,
            int emptyIcon = 0)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _replacementsProvider = replacementsProvider;
            _framePulse = framePulse;
            _wildIcon = wildIcon;
            _emptyIcon = emptyIcon;
        }


        public async Task PlayWildsAnimationAsync(CancellationToken token)
        {
            // With no win lines the wilds stay unmerged.
            if (_responseProvider.Current.WinLines.Count == 0)
            {
                return;
            }
            
            // The active engine is treated as the regular one, and its reel count limits which
            // view-reel columns are searched.
            var regularEngineIndex = _multiReelEngine.ReelEngines.FirstIndexOf(x => x.Active);
            var reelEngine = _multiReelEngine.ReelEngines[regularEngineIndex];
            var replacements = GetReplacementIcons(regularEngineIndex);
            
            try
            {
                // Replaces before animating so the transition plays on the swapped icons.
                SetReplacements(replacements);
                await StartAnimationsAsync(reelEngine, replacements, token);
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Reapplied on every exit path, including cancellation, so the engine, ViewReels
                // and win lines end in the replaced state.
                SetReplacements(replacements);
            }
        }

        private void SetReplacements(IList<IconIndex> replacements)
        {
            try
            {
                _multiReelEngine.ReelEngines.First(x => x.Active).SetIconsId(replacements);
                // Updates ViewReels in place, so later readers of the current response see the
                // merged layout rather than the original wilds.
                replacements.ForEach(idx => { _responseProvider.Current.ViewReels[idx.Reel][idx.Line] = idx.DrawableIndex; });
                ReplaceWinLines(replacements);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        private Task StartAnimationsAsync(ReelEngine reelEngine,
            IList<IconIndex> replacements,
            CancellationToken token)
        {
            var animationDuration = 0f;
            var animationTasks = new List<Task>();
            // Emptied cells are skipped; only cells that received a merged wild animate.
            var replacementIcons = replacements.Where(x => x.DrawableIndex != _emptyIcon);

            // Select is lazy, so the animations start and animationDuration is set only when
            // AddRange enumerates it. That is why the sound is created afterwards. The duration
            // kept is that of the last icon enumerated.
            var iconAnimationTasks = replacementIcons.Select(icon =>
            {
                var iconModel = reelEngine.IconModel.Icon(icon.DrawableIndex);
                var stopedEntity = reelEngine.GetStopedEntity(icon.Reel, icon.Line);

                animationDuration = iconModel.GetAnimation("transition").DurationInMilliseconds;
                reelEngine.StartAnimation(stopedEntity, "transition");

                return GameTimer.Wait((int)animationDuration, null, token);
            });

            animationTasks.AddRange(iconAnimationTasks);

            // The wild sound plays once for the whole batch, and only when at least one icon
            // animates.
            if (animationTasks.Any())
            {
                var wildSoundTask = GetWildSoundAsync(reelEngine, animationDuration, token);
                animationTasks.Add(wildSoundTask);
            }

            return Task.WhenAll(animationTasks).WithCancellation(token);
        }

        private Task GetWildSoundAsync(ReelEngine reelEngine, float animationDuration, CancellationToken token)
        {
            var wildIconSound = reelEngine.IconModel.GetIconSound(_wildIcon);
            // Plays the wild sound, waits the last measured transition length, then stops the
            // sound.
            var sequenceInterval = new SequenceInterval(new PlaySoundAction(wildIconSound),
                new DelayAction(animationDuration), new StopSoundAction(wildIconSound));

            return _framePulse.StartActionSafeAsync(sequenceInterval, token);
        }

        private void ReplaceWinLines(IList<IconIndex> replacements)
        {
            var winLines = _responseProvider.Current.WinLines;
            var winPositions = replacements
                .Select(x => _responseProvider.Current.ViewReels.GetIconPosition(x))
                .ToList();

            foreach (var winLine in winLines)
            {
                var positions = new List<int>();
                
                foreach (var winAreaIconIndex in winLine.IconsIndexes)
                {
                    if (!winPositions.Contains(winAreaIconIndex))
                    {
                        positions.Add(winAreaIconIndex);
                        continue;
                    }

                    var reel = _responseProvider.Current.GetIconIndex(winAreaIconIndex).Reel;
                    var reelReplacementIcons = replacements.Where(x => x.Reel == reel);
                    var icons = reelReplacementIcons.Where(x => x.DrawableIndex != _emptyIcon).ToList();

                    if (icons.Any())
                    {
                        var index = _responseProvider.Current.ViewReels.GetIconPosition(icons.First());
                        positions.Add(index);
                    }
                    else
                    {
                        positions.Add(winAreaIconIndex);
                    }

                    winLine.IconsIndexes = positions;
                }
            }
        }

        private IList<IconIndex> GetReplacementIcons(int engineIndex)
        {
            var replacements = new List<IconIndex>();
            // Positions from every non-scatter win line, deduplicated, used to decide which reels
            // take part in a merge.
            var allWinPositions = _responseProvider.Current.WinLines
                .Where(x => !x.IsScatter)
                .SelectMany(x => x.IconsIndexes)
                .Distinct()
                .ToList();
            var startColumn = _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount;
            // Only the first ReelCount columns of ViewReels are searched, so any columns beyond
            // the engine's reel count are ignored.
            var reelsLength = _responseProvider.Current.ViewReels.Take(startColumn).ToList();
            var wildIcons = reelsLength.Find(_wildIcon);
            var groupedWildIcons = wildIcons.GroupBy(x => x.Reel);

            foreach (var reelWildIcons in groupedWildIcons)
            {
                // A reel is merged only when at least one of its wilds is in a winning position;
                // all of that reel's wilds then go to the provider, winning or not.
                if (!IsAnyWildPartOfWinLines(reelWildIcons, allWinPositions))
                {
                    continue;
                }

                // Sorted by line so the provider's first icon is the one with the lowest line,
                // which receives the merged wild.
                var orderedReelWildIcons = reelWildIcons.OrderBy(x => x.Line).ToList();
                var replacementsForReel = _replacementsProvider.GetReplacements(orderedReelWildIcons);

                if (replacementsForReel.Any())
                {
                    replacements.AddRange(replacementsForReel);
                }
            }

            return replacements;
        }

        private bool IsAnyWildPartOfWinLines(IEnumerable<IconIndex> reelWildIcons, List<int> allWinPositions)
        {
            return reelWildIcons.Any(icon =>
            {
                var iconPosition = _responseProvider.Current.ViewReels.GetIconPosition(icon);
                return allWinPositions.Contains(iconPosition);
            });
        }
    }
}
