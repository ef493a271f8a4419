/*
 * Builds the action that stops the re-spin reels on each reel engine, with a fixed delay between
 * engines. Engines not in ReSpinsReelsEngineIndexes get an empty action. On a listed engine, each
 * reel whose shifted position is not sticky in the previous response is stopped in turn. Each stop
 * lands on the engine's sub view reels, waits for the stop and then pauses, and the slot stop
 * sound fades at the end.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot326.Config;
using Monosyne.Actions.Interval;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot326.Respin.Animations
{
    public class Slot326ReSpinsSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot326ReSpinsConfig _reSpinsConfig;
        /// <summary>
        /// The same value is used both as the delay between engines and as the pause after each
        /// reel stops.
        /// </summary>
        private const int ActionDelay = 300;

        public Slot326ReSpinsSlotStopActionProvider(IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder, 
            IReelSoundModel soundModel, 
            Slot326ReSpinsConfig reSpinsConfig,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _soundModel = soundModel;
            _reSpinsConfig = reSpinsConfig;
            _responseProvider = responseProvider;
        }
        
        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, ActionDelay);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            if (!_reSpinsConfig.ReSpinsReelsEngineIndexes.Contains(engineIndex))
            {
                // A zero-length placeholder keeps non-re-spin engines in the parallel group
                // without adding time.
                return new EmptyIntervalAction(0f);
            }

            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Respin)
                .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) =>
                {
                    // The reel stops on the column SubViewReels[engineIndex][reelIndex] from the
                    // response holder, and the next reel starts only after this one has stopped
                    // and the delay has passed.
                    sb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                        .AddWaitReelStop()
                        .AddDelay(ActionDelay);
                })
                .AddFadeSlotStopSound()
                .Build();
        }
        
        
        private bool IsSticked(int position)
        {
            // Uses the previous response's sticky indexes, unlike the start provider, which uses
            // the current one.
            return _responseProvider.Previous.StickyIndexes.Contains(position);
        }
        
        private int[] GetStopReels(int engineIndex)
        {
            var reelIndexes = new System.Collections.Generic.List<int>();

            for (int reelIndex = 0;
                 reelIndex < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount;
                 reelIndex++)
            {
                // The same mapping as the start provider: (engineIndex - 1) * ReelCount +
                // reelIndex. With engineIndex 1, reel r maps to position r.
                if (!IsSticked((engineIndex - 1) *
                               _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount + reelIndex))
                {
                    reelIndexes.Add(reelIndex);
                }
            }

            return reelIndexes.ToArray();
        }
    }
}
