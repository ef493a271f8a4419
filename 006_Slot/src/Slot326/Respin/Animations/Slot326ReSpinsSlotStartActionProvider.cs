/*
 * Builds the action that starts the reels for a re-spin on each reel engine, with a delay between
 * engines. Engines not listed in ReSpinsReelsEngineIndexes get an empty action. On a listed
 * engine, the lines are cleared and then only the reels that are not sticky in the current
 * response are started. A reel is sticky when its index, shifted by the engine's offset, appears
 * in StickyIndexes.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot326.Config;
using Monosyne.Actions.Interval;
using System;
using System.Linq;
using TelmeRia.Slot.Slot.Slot333.Respins;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot326.Respin.Animations
{
    public class Slot326ReSpinsSlotStartActionProvider : ISlotActionProvider
    {
        private readonly Slot326ReSpinsConfig _reSpinsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;

        public Slot326ReSpinsSlotStartActionProvider(Slot326ReSpinsConfig reSpinsConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IMultiReelEngine multiReelEngine,
            IMultiGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject)
        {
            _reSpinsConfig = reSpinsConfig;
            _responseProvider = responseProvider;
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
        }

        public AbstractIntervalAction GetAction()
        {
            // Every engine is given an action, including an empty one for engines left out of
            // re-spins. This keeps the parallel group aligned with ReelEngines. The 100 is the
            // delay argument passed to the utility.
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, 100);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // Engines that take no part in re-spins get a zero-length empty action, so they add no
            // time to the parallel group.
            if (!_reSpinsConfig.ReSpinsReelsEngineIndexes.Contains(engineIndex))
            {
                return new EmptyIntervalAction(0f);
            }

            // The builder first clears the engine's line render objects and then starts only the
            // reels that GetStartingReels returns. Each of those reels runs the regular spin
            // config's acceleration and speed and waits until it is accelerated.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex],
                    _soundModel, _linesObject.MultiLinesRenderObjects[engineIndex],
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig, BuildType.Respin)
                .AddClearLines()
                .AddExactReelsStart(GetStartingReels(engineIndex), (b, i) =>
                {
                    b.AddStartSpin(_gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                            _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed, 1)
                        .AddWaitReelAccelerated();
                }).Build();
        }

        private bool IsSticked(int position)
        {
            // Checks against the current response's sticky indexes. The stop provider checks the
            // previous response instead.
            return _responseProvider.Current.StickyIndexes.Contains(position);
        }

        private int[] GetStartingReels(int engineIndex)
        {
            // Reels whose shifted position is sticky are skipped, so they stay still during the
            // re-spin.
            var reelIndexes = new System.Collections.Generic.List<int>();

            for (int reelIndex = 0;
                 reelIndex < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount;
                 reelIndex++)
            {
                // The shifted position is (engineIndex - 1) * ReelCount + reelIndex. For example,
                // with engineIndex 2 and ReelCount 5, reels 0 to 4 map to positions 5 to 9.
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
