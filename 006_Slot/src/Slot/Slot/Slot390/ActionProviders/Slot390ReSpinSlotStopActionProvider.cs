/*
 * Builds the respin stop animation, using the same respin-mode engine filter as the start side;
 * engines outside that set get an empty action. For each respin engine, all reels stop in parallel
 * onto that engine's columns in the response holder. Each reel gets its own stop sound, a wait for
 * the stop, and a trailing delay. GetAction combines the per-engine actions with the same delay.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot377.Animations;
using TelmeRia.Slot.Slot.Slot390.Config;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    public class Slot390ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Used twice: as the pause after each reel has stopped, and as the delay handed to the
        /// engine-combining helper.
        /// </summary>
        private const int DelayPerReelStop = 100;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot390SwitcherConfig _switcherConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;

        public Slot390ReSpinSlotStopActionProvider(ISlot390SwitcherConfig switcherConfig, IMultiReelEngine multiReelEngine, IReelSoundModel soundModel, IMultiEngineResponseHolder responseHolder)
        {
            _switcherConfig = switcherConfig;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // Filtering on the respin mode list here matches the start provider, so the engines
            // stopped are the ones that were started.
            if (!_switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinMode).Contains(engineIndex))
            {
                return new EmptyIntervalAction();
            }
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(GetStopReels(engineIndex),
                    (sb, reelIndex) =>
                    {
                        // SubViewReels is indexed by engine, then reel, so it must hold a column
                        // for every reel index GetStopReels returns. A stop sound is added once
                        // for the whole engine and again for each reel.
                        sb.AddReelStopSound().AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex]).AddWaitReelStop().AddDelay(DelayPerReelStop);
                    }, BuildType.Parallel)
                .Build();
        }
        public AbstractIntervalAction GetAction()
        {
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelActionWithDelay(GetSlotStopAction, DelayPerReelStop);
        }

        /// <summary>
        /// Returns 0..ReelCount-1 for the engine, or an empty array when it has no reels, in which
        /// case no reel stop is added.
        /// </summary>
        private int[] GetStopReels(int engineIndex)
        {
            var reels = new List<int>();
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];

            for (var i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
            {
                reels.Add(i);
            }

            return reels.ToArray();
        }
    }
}
