/*
 * Builds the re-spin start animation across all reel engines, running the engines in parallel and
 * passing DelayPerReelStart to the shared helper as the per-engine delay. For each engine it
 * clears the drawn win lines, then accelerates only the reels not held by a sticky icon. After
 * those reels are up to speed, it shows the anticipation effect. The sticky check uses every
 * position from GetStickyIcons without removing new ones, because all positions sticky at start
 * time are held. The stop provider relies on the same row numbering so that both sides agree on
 * which reels move.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.ActionProviders
{
    public class Slot349ReSpinsSlotStartActionProvider: ISlotActionProvider
    {
        /// <summary>
        /// Offset passed to the helper between engines. The first engine has no delay of its own
        /// from this builder.
        /// </summary>
        private const int DelayPerReelStart = 200;
        /// <summary>
        /// Fixed spin speed for re-spin reels, passed instead of a speed from the spin config.
        /// Acceleration time still comes from the engine's RegularSpinConfig.
        /// </summary>
        private const int ReelSpeed = 550;
        
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot349StickyIconsProvider _stickyIconsProvider;
        private readonly Slot349Config _config;
        private readonly Slot349ReSpinAnticipationController _anticipationController;

        public Slot349ReSpinsSlotStartActionProvider(IMultiEngineReelsLinesObject linesObject, IMultiReelEngine multiReelEngine,
            IMultiGameConfig gameConfig, IReelSoundModel soundModel, 
            Slot349StickyIconsProvider stickyIconsProvider, Slot349Config config, 
            Slot349ReSpinAnticipationController anticipationController)
        {
            _linesObject = linesObject;
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _stickyIconsProvider = stickyIconsProvider;
            _config = config;
            _anticipationController = anticipationController;
        }

        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction, DelayPerReelStart);
        }

        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            // BuildType.Overwrite is passed to the builder. The lines object and spin config are
            // picked by the same engineIndex as the reel engine, so all three lists must be
            // aligned by engine.
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                    _linesObject.MultiLinesRenderObjects[engineIndex], 
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig, BuildType.Overwrite)
                .AddClearLines()
                .AddExactReelsStart(GetStartingReels(engineIndex), (b, reelIndex) =>
                {
                    // Every starting reel accelerates in parallel. The builder waits until each
                    // reel reaches speed before the next step runs.
                    b.AddStartSpin(_gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration, ReelSpeed, 1)
                        .AddWaitReelAccelerated();
                }, BuildType.Parallel)
                .AddCustom(new FuncIntervalAction(() => _anticipationController.ShowAnticipator(), true))
                .Build();
        }
        
        /// <summary>
        /// Returns the indexes of reels that should spin. An empty array leaves the engine fully
        /// still apart from line clearing and anticipation.
        /// </summary>
        private int[] GetStartingReels(int engineIndex)
        {
            List<int> indexes = new List<int>();
            
            var reelEngine = _multiReelEngine.ReelEngines[engineIndex];
            int modeId = 1;
            // Same engine as reelEngine, fetched by the same index. The loop bound is therefore
            // this engine's own reel count.
            var centralEngine = _multiReelEngine.ReelEngines[engineIndex];
            var modeEngines = _config.Switcher.GetModeEngineIndexes(modeId).Select(e => _multiReelEngine.ReelEngines[e]).ToList();
           
            for (int i = 0; i < centralEngine.ReelConfig.ReelCount; i++)
            {
                // The row is this engine's position in the mode 1 engine list wrapped by
                // LineCount, matching the numbering used when the reels stop. Example: position 5
                // with LineCount 3 checks points (i, 2).
                if (!IsStickied(new Point(i, modeEngines.IndexOf(reelEngine) % _config.ParamsConfig.LineCount)))
                {
                    indexes.Add(i);
                }
            }

            return indexes.ToArray();
        }
        
        private bool IsStickied(Point position)
        {
            // A reel is held if any current sticky icon sits at exactly this X and Y.
            return _stickyIconsProvider.GetStickyIcons().Any(x => x.Position.X == position.X && x.Position.Y == position.Y);
        }
    }
}
