/*
 * Builds the stop action for one re-spin across all reel engines. GetAction passes
 * GetSingleEngineAction to CreateAllEnginesParallelActionWithDelay, which builds one action per
 * engine index. For each engine, GetStoppingReels keeps only the engines of the re-spin slot mode,
 * and within them only the reels whose sticky-icon cell is empty. Each kept reel stops on the
 * response's sub view reels for that engine, then waits for the stop and a delay. The reel stops
 * are built in parallel inside a series that starts with the reel stop sound.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot354.Configs;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.ActionProviders
{
    /// <summary>
    /// A re-spin's stop: in each engine of the re-spins slot, the reels that Slot354ReSpinSlotStartActionProvider started
    /// (those that hold no sticky icon) stop on the response's icons for that engine, one after another
    /// (as Slot367ReSpinSlotStopActionProvider).
    /// </summary>
    public class Slot354ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// One value serves two uses: the delay between engines in GetAction and the pause after
        /// each reel stop.
        /// </summary>
        private const int DelayPerReelStop = 100;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot354SlotSwitcherConfig _switcherConfig;
        private readonly Slot354ParamsConfig _slotConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IStickyIconController _stickyIconController;

        public Slot354ReSpinSlotStopActionProvider(IMultiReelEngine multiReelEngine,
                                                   IMultiEngineResponseHolder responseHolder,
                                                   Slot354SlotSwitcherConfig switcherConfig,
                                                   Slot354ParamsConfig slotConfig,
                                                   IReelSoundModel soundModel,
                                                   IStickyIconController stickyIconController)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _switcherConfig = switcherConfig;
            _slotConfig = slotConfig;
            _soundModel = soundModel;
            _stickyIconController = stickyIconController;
        }

        public AbstractIntervalAction GetAction()
        {
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelActionWithDelay(GetSingleEngineAction, DelayPerReelStop);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            var stopReels = GetStoppingReels(engineIndex);
            // An engine with nothing to stop gets a zero-length action, so it plays no stop sound
            // and still fills its slot in the combined action.
            if (stopReels.Length == 0)
            {
                return new EmptyIntervalAction(0);
            }

            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Series)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(stopReels,
                    (b, reelIndex) => b
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop()
                        .AddDelay(DelayPerReelStop),
                    BuildType.Parallel)
                .Build();
        }

        // the engine's reels that are not held by a sticky icon (the re-spins slot's engines only)
        private int[] GetStoppingReels(int engineIndex)
        {
            // The re-spin mode's engine indexes are mapped to engine objects, so an engine's
            // position in this list sets its sticky-icon row below.
            var engines = _switcherConfig.GetModeEngineIndexes(_switcherConfig.ReSpinSlotMode)
                .Select(e => _multiReelEngine.ReelEngines[e]).ToList();
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            if (!engines.Contains(engine))
            {
                return new int[0];
            }

            var reelIndexes = new List<int>();
            for (var j = 0; j < engine.ReelConfig.ReelCount; j++)
            {
                // Sticky cells use one column space that spans paired engines: on a right-hand
                // engine the column is shifted by the reel count. For example, with a ReelCount of
                // 5, local reel 2 on a right engine becomes column 7.
                var reel = _switcherConfig.ReSpinRightEngineIndexes.Contains(engineIndex) ? j + engine.ReelConfig.ReelCount : j;
                // The row is the engine's position in the mode's list modulo LineCount. For
                // example, with a LineCount of 3, the engine at position 4 checks row 1.
                if (!_stickyIconController.IsExists(new Point(reel, engines.IndexOf(engine) % _slotConfig.LineCount)))
                {
                    reelIndexes.Add(j);
                }
            }

            return reelIndexes.ToArray();
        }
    }
}
