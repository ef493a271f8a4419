/*
 * Builds the stop animation for a re-spin across all reel engines, running the engines in parallel
 * and passing DelayPerReelStop to the shared helper as the per-engine delay. For each engine,
 * GetStopReels chooses which reels get a stop sequence: those whose position was not sticky before
 * this spin. IsStickied takes the sticky positions from the shared Slot349StickyIconsProvider and
 * removes the positions reported as new sticky icons. As a result, reels that just became sticky
 * still stop and land. Reels that were already held do not get a stop sequence.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.ActionProviders
{
    public class Slot349ReSpinSlotStopActionProvider: ISlotActionProvider
    {
        /// <summary>
        /// Used both as the per-engine offset in GetAction and as the pause before and after each
        /// reel's landing animation.
        /// </summary>
        private const int DelayPerReelStop = 100;
        
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot349StickyIconsProvider _stickyIconsProvider;
        private readonly Slot349Config _config;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot349ReSpinSlotStopActionProvider(IMultiReelEngine multiReelEngine, IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel, Slot349StickyIconsProvider stickyIconsProvider, Slot349Config config, 
            IList<ILandingAnimator> landingAnimators)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _stickyIconsProvider = stickyIconsProvider;
            _config = config;
            _landingAnimators = landingAnimators;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSlotStopAction, DelayPerReelStop);
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // Each stop reel lands on its symbols from the response's SubViewReels for this
            // engine. The sequence is stop, pause, landing animation, wait for the reel to settle,
            // then pause again. All selected reels run this sequence in parallel.
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Overwrite)
                .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) =>
                {
                    sb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddDelay(DelayPerReelStop)
                        .AddLandingAnimation(_landingAnimators)
                        .AddWaitReelStop()
                        .AddDelay(DelayPerReelStop);
                }, BuildType.Parallel)
                .Build();
        }

        /// <summary>
        /// Returns the indexes of reels to stop. An empty array means every reel of the engine is
        /// held by an old sticky icon.
        /// </summary>
        private int[] GetStopReels(int engineIndex)
        {
            List<int> indexes = new List<int>();
            
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            int modeId = 1;
            // The mode 1 engine list gives this engine a row number. Its position in that list,
            // wrapped by LineCount, becomes the Y of each checked point, and the reel index
            // becomes the X. Example: LineCount 3 and list position 4 give row 1. An engine absent
            // from the list gets IndexOf -1, and -1 % LineCount is -1 in C#.
            var modeEngines = _config.Switcher.GetModeEngineIndexes(modeId).Select(e => _multiReelEngine.ReelEngines[e]).ToList();
           
            for (int i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                if (!IsStickied(new Point(i, modeEngines.IndexOf(reelEngine) % _config.ParamsConfig.LineCount)))
                {
                    indexes.Add(i);
                }
            }

            return indexes.ToArray();
        }

        private bool IsStickied(Point position)
        {
            var oldStickyIcons = _stickyIconsProvider.GetStickyIcons().Select(x => x.Position);
            var newStickyIcons = _stickyIconsProvider.GetNewStickyIcons().Select(x => x.Position);
            // Except also drops duplicates. The result holds only positions that were sticky
            // before and are not among the newly stuck ones.
            var uniqueOldStickyIcons = oldStickyIcons.Except(newStickyIcons);
            
            // Positions are compared by X and Y explicitly rather than by Point equality.
            return uniqueOldStickyIcons.Any(x => x.X == position.X && x.Y == position.Y);
        }
    }
}
