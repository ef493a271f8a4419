/*
 * Builds the respin start action over all reel engines. Engines are combined by MultiEngineUtils
 * with a delay value of 100. Engines not listed in RespinsReelsEngineIndexes get an empty action.
 * For the listed engines, only reels that hold no sticky icon and fall below the enabled-reel
 * limit are started, each accelerating to its regular spin speed, with the reels of one engine
 * started in parallel.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.Configs;
using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature
{
    public class Slot320ReSpinsSlotStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly ISlot320RespinsConfig _respinsConfig;
        private readonly Slot320StickyIconsHolder _stickyIconsHolder;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Slot320BonusStateHolder _bonusStateHolder; 

        public Slot320ReSpinsSlotStartActionProvider(
            IMultiReelEngine multiReelEngine,
            Slot320StickyIconsHolder iconsHolder,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            ISlot320RespinsConfig respinsConfig,
            Slot320BonusStateHolder bonusStateHolder
            )
        {
            _multiReelEngine = multiReelEngine;
            _stickyIconsHolder = iconsHolder;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _respinsConfig = respinsConfig;
            _bonusStateHolder = bonusStateHolder;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils
                .CreateAllEnginesParallelActionWithDelay(
                    _multiReelEngine.ReelEngines,
                    GetSingleEngineAction, 
                    100
                    );
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // Non-respin engines still get a zero-length action. This keeps the per-engine slot in
            // the combined action filled.
            if (!Slot320Constants.RespinsReelsEngineIndexes.Contains(engineIndex))
            {
                return new EmptyIntervalAction(0);
            }
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[engineIndex],
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig,
                    BuildType.Series)
                .AddClearLines()
                .AddExactReelsStart(GetStartingReels(engineIndex), (b, i) =>
                {
                    b.AddStartSpin(_gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                        _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed)
                        .AddWaitReelAccelerated();
                }, 
                    BuildType.Parallel).Build();
        }

        /// <summary>
        /// A reel is treated as locked when the sticky icons holder has an icon at its point.
        /// </summary>
        private bool IsSticked(Point position)
        {
            return _stickyIconsHolder.IsExist(position);
        }

        private bool IsReelEnabled(int reel)
        {
            // Enabled reels lie below LastReSpinReelId minus the current bonus reel state. For
            // example, 5 minus 1 enables reels 0 to 3.
            return reel < _respinsConfig.LastReSpinReelId - _bonusStateHolder.GetState().BonusReelState;
        }

        private int[] GetStartingReels(int engineIndex)
        {
            // get reels that have no locked symbols and not disabled. engine index - 1 == row, reel index == column/reel
            var freeReels = new List<int>();
            for (var reel = 0; reel < _multiReelEngine.ReelEngines[engineIndex].ReelConfig.ReelCount; reel++)
            {
                // The point is (reel, engineIndex - 1). The bonus state is read again for every
                // reel through IsReelEnabled.
                if (!IsSticked(new Point(reel, engineIndex - 1)) && IsReelEnabled(reel))
                { 
                    freeReels.Add(reel); 
                }
            }
            // The array can be empty when every reel is locked or disabled. It is passed as is to
            // AddExactReelsStart.
            return freeReels.ToArray();
        }
    }
}
