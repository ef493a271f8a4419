/*
 * Builds the start-of-respin animation for a multi-engine slot. Each engine index is mapped to a
 * start action, and engines outside the respin mode's engine set get an empty action, so only
 * respin engines spin up. Each respin engine clears its lines and starts all of its reels
 * together, using its regular spin config's acceleration and speed. It then waits until each reel
 * has accelerated.
 */
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot390.Config;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    public class Slot390ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Passed with the per-engine factory to the engine-combining helper in GetAction; it is
        /// the only delay this provider supplies.
        /// </summary>
        private const int ReelStartDelay = 300;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly ISlot390SwitcherConfig _switcherConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;

        public Slot390ReSpinSlotStartActionProvider(IMultiReelEngine multiReelEngine,
            IMultiGameConfig gameConfig,
            ISlot390SwitcherConfig switcherConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _switcherConfig = switcherConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
        }

        public AbstractIntervalAction GetAction()
        {
            // GetSingleEngineAction is handed to the helper as a delegate taking an engine index,
            // so the helper decides which indexes are asked for and in what timing.
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelActionWithDelay(GetSingleEngineAction, ReelStartDelay);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // An index not listed for the respin mode yields EmptyIntervalAction, so that engine
            // still has an entry in the combined action but its reels never move.
            if (!_switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinMode).Contains(engineIndex))
            {
                return new EmptyIntervalAction();
            }

            // The reel engine, the line render object and the game config are all looked up by the
            // same engineIndex, so these three collections must line up index for index.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                _linesObject.MultiLinesRenderObjects[engineIndex], _gameConfig.GameConfigs[engineIndex].RegularSpinConfig)
                .AddClearLines()
                .AddExactReelsStart(GetStartingReels(engineIndex),
                    (b, i) =>
                    {
                        // Every reel in the parallel start gets the engine's regular spin
                        // acceleration duration and spin speed. The trailing 1 is passed as given.
                        b.AddStartSpin(
                                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                                _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed, 1)
                            .AddWaitReelAccelerated();
                    }, BuildType.Parallel
                )
                .Build();
        }

        /// <summary>
        /// Lists every reel of the engine in order, so a five-reel engine gives {0,1,2,3,4}. A
        /// ReelCount of zero yields an empty array and no reel starts.
        /// </summary>
        private int[] GetStartingReels(int engineIndex)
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
