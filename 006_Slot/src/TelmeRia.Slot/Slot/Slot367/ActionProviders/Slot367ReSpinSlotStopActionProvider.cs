/*
 * Builds the action that stops a re-spin across many reel engines. Each engine's stop action runs
 * in parallel with a delay. Each engine stops only the reels not held by a sticky icon, landing
 * each on its symbols from the response holder's SubViewReels. The reel and line mapping repeats
 * the start provider's helpers, so the two should stay in step and select the same reels.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot367.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot367.ActionProviders
{
    public class Slot367ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        private const int DelayPerReelStop = 100;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot367MainConfig _mainConfig;

        public Slot367ReSpinSlotStopActionProvider(
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            IReelSoundModel soundModel,
            Slot367MainConfig mainConfig,
            IStickyIconController stickyIconController)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _mainConfig = mainConfig;
            _stickyIconController = stickyIconController;
        }

        /// <summary>
        /// An engine whose reels are all skipped yields a zero-length empty action, so it adds
        /// nothing to the parallel group. Otherwise one stop sound plays, then the chosen reels
        /// stop in parallel. Each reel stops on its own column from SubViewReels, waits for the
        /// stop, then waits DelayPerReelStop.
        /// </summary>
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            int[] stopReels = GetStopReels(engineIndex);
            if (stopReels.IsNullOrEmpty())
            {
                return new EmptyIntervalAction(0);
            }

            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Series)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(stopReels,
                    (sb, reelIndex) => sb
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop()
                        .AddDelay(DelayPerReelStop),
                    BuildType.Parallel)
                .Build();
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(
                _multiReelEngine.ReelEngines,
                GetSlotStopAction,
                DelayPerReelStop);
        }

        private int[] GetStopReels(int engineIndex)
        {
            var res = new List<int>();

            for (int i = 0; i < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount; i++)
            {
                // As in the start provider, both indexes depend only on engineIndex, so all reels
                // of an engine are kept or skipped together.
                var reelIndex = GetActualReelIndex(engineIndex);
                var lineIndex = GetActualLineIndex(engineIndex);

                if (IsStickied(reelIndex, lineIndex)) continue;

                res.Add(i);
            }

            return res.ToArray();
        }

        private int GetActualLineIndex(int engineIndex)
        {
            // Subtracts one for engine indexes up to the smallest height, then wraps by the
            // largest height. With heights [3, 4], engine 3 gives 3 % 4 - 1 = 2.
            int offset = engineIndex <= _mainConfig.RespinReelsHeight.Min() ? 1 : 0;
            
            return engineIndex % _mainConfig.RespinReelsHeight.Max() - offset;
        }

        private int GetActualReelIndex(int engineIndex)
        {
            // Returns the 1-based height group whose running sum first reaches engineIndex, or -1
            // past the total. With [3, 4], engine 4 maps to 2.
            int sum = 0;

            for (int i = 0; i < _mainConfig.RespinReelsHeight.Count; i++)
            {
                sum += _mainConfig.RespinReelsHeight[i];
                if (engineIndex <= sum)
                {
                    return i + 1;
                }
            }

            return -1;
        }

        private bool IsStickied(int reel, int line)
        {
            return _stickyIconController.IsExists(new Point(reel, line));
        }
    }
}
