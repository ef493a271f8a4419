/*
 * Builds the instant stop sequence used when the reels of the current respin mode must halt at
 * once. GetAction asks MultiEngineUtils for a parallel action over all reel engines and uses
 * GetSlotStopAction as the per-index builder. Engines in the mode's index set from
 * ISlot390SwitcherConfig get a reel-stop sound plus a stop for each of their reels. All other
 * engines get an empty action. Reel stop targets are read from the response holder's SubViewReels
 * by engine and reel index, and SetStopAction caches the finished action in WaitForStopAction.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot390.Config;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    public class Slot390ImmediatelyStopProvider : IImmediatelyStopProvider
    {
        private readonly IMultiReelEngine              _multiReelEngine;
        private readonly ISlot390SwitcherConfig        _switcherConfig;
        private readonly IReelSoundModel               _soundModel;
        private readonly IMultiEngineResponseHolder    _responseHolder;
        /// <summary>
        /// Null until SetStopAction runs; only SetStopAction assigns it, and each call replaces it
        /// with a newly built action.
        /// </summary>
        public           AbstractIntervalAction        WaitForStopAction { get; private set; }


        public Slot390ImmediatelyStopProvider(IMultiReelEngine multiReelEngine, ISlot390SwitcherConfig switcherConfig, IReelSoundModel soundModel,
                                              IMultiEngineResponseHolder responseHolder)
        {
            _multiReelEngine = multiReelEngine;
            _switcherConfig = switcherConfig;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
        }

        public void SetStopAction()
        {
            var actions     = new List<AbstractIntervalAction>();
            var indexes     = _switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinMode);
            var reelEngines = new List<ReelEngine>();
            foreach ( var index in indexes )
            {
                var engine = _multiReelEngine.ReelEngines[index];
                if ( engine.Active )
                    actions.Add(new WaitForSlotStop(engine));

                reelEngines.Add(engine);
            }

            WaitForStopAction = GetAction();
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetSlotStopAction);
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            var indexes = _switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinMode);
            // Engines outside the current respin mode's set get an EmptyIntervalAction(0) instead
            // of a stop sequence, so they play no reel-stop sound.
            if ( indexes.Contains(engineIndex) == false )
                return new EmptyIntervalAction(0);

            // Reel indexes come from GetStopReels, and each one is looked up as
            // SubViewReels[engineIndex][reelIndex], so SubViewReels must hold a row for this
            // engine with at least ReelCount entries.
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Instant)
                .AddReelStopSound()
                .AddMultipleReelsStopAction(GetStopReels(engineIndex), (sb, reelIndex) => sb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex]),
                                            BuildType.FastAndSimpleAction)
                .Build();
        }

        /// <summary>
        /// Lists every reel of the engine in order: ReelCount 5 gives [0, 1, 2, 3, 4], and
        /// ReelCount 0 gives an empty array.
        /// </summary>
        private int[] GetStopReels(int engineIndex)
        {
            var list   = new List<int>();
            var config = _multiReelEngine.ReelEngines[engineIndex];
            for ( int i = 0; i < config.ReelConfig.ReelCount; i++ )
            {
                list.Add(i);
            }

            return list.ToArray();
        }
    }
}
