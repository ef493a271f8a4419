/*
 * Builds the start-of-spin action for re-spins. Every engine gets an action, but only engines
 * listed in Slot348Constants.ReSpinsEngineIndexes spin, and within them only reels without a
 * sticky icon start. Each re-spin engine is treated as one line of the sticky grid, so a reel and
 * an engine together name one cell. The re-spin counter indicator updates after a delay in
 * parallel with the reel starts. If exactly one cell across all re-spin engines is left to spin,
 * the social jackpot anticipation is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;
using TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.ActionProviders
{
    internal partial class Slot348ReSpinsSlotStartActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Delay handed to MultiEngineUtils when it combines the per-engine start actions.
        /// </summary>
        private const int DelayPerReelStart = 200;
        /// <summary>
        /// Wait before the re-spin counter indicator is updated. It runs alongside the reel starts,
        /// not before them.
        /// </summary>
        private const int DelayCounterUpdate = 500;
        
        private readonly Slot348ReSpinStickyIconsController _iconsController;
        private readonly Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot348IndicatorController _indicatorController;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;

        public Slot348ReSpinsSlotStartActionProvider(IMultiReelEngine multiReelEngine, IMultiGameConfig gameConfig, IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject, ISlot348IndicatorController indicatorController, IResponseProvider<SpinResponse> responseProvider,
            Slot348ReSpinStickyIconsController iconsController, Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation.ISocialJackpotItemAnticipationController socialJackpotController)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
            _iconsController = iconsController;
            _socialJackpotController = socialJackpotController;
        }

        /// <summary>
        /// The counter lambda reads ReSpinCount when it runs, not when the action is built. It
        /// displays one less than the response value, so a ReSpinCount of 3 displays 2.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            SeriesAction indicatorAnim = new SeriesAction(
                new DelayAction(DelayCounterUpdate),
                new FuncIntervalAction(() => { _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount - 1); })
            );
            
            
            AbstractIntervalAction action = MultiEngineUtils.CreateAllEnginesParallelActionWithDelay(_multiReelEngine.ReelEngines, GetSingleEngineAction,
                DelayPerReelStart);
            return new Monosyne.Actions.Interval.ParallelInterval(indicatorAnim, action);
        }

        /// <summary>
        /// Engines outside the re-spin set get a zero-length empty action, so the combined action
        /// still has one entry per engine without moving those reels. For a re-spin engine, the
        /// sequence clears lines, runs the jackpot anticipation check, and then starts only the
        /// non-sticky reels. Those reels use that engine's regular-spin acceleration and speed, and
        /// the sequence waits for each one to reach speed.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            if (!Slot348Constants.ReSpinsEngineIndexes.Contains(engineIndex))
            {
                return new EmptyIntervalAction(0f);
            }
            return new SlotStartActionBuilder(
                    _multiReelEngine.ReelEngines[engineIndex],
                    _soundModel,
                    _linesObject.MultiLinesRenderObjects[engineIndex],
                    _gameConfig.GameConfigs[engineIndex].RegularSpinConfig,
                    BuildType.Prefix)
                .AddClearLines()
                .AddCustom(GetJackpotPanelAnticipationAction())
                .AddExactReelsStart(GetStartingReels(engineIndex),
                    (b, reelIndex) => b.AddStartSpin(
                            _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                            _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed)
                        .AddWaitReelAccelerated(), BuildType.Sufix)
              
                .Build();
        }

        /// <summary>
        /// The count is taken when the action runs and sums the non-sticky reels over all re-spin
        /// engines. Every re-spin engine's sequence carries its own copy of this action, so the
        /// check runs once per such engine.
        /// </summary>
        private AbstractIntervalAction GetJackpotPanelAnticipationAction()
        {
            return new FuncIntervalAction(() =>
            {
                var spinningCells = Slot348Constants.ReSpinsEngineIndexes
                    .Sum(engineIndex => GetStartingReels(engineIndex).Length);

                if (spinningCells == 1)
                {
                    _socialJackpotController.Enable();
                }
            });
        }

        /// <summary>
        /// Cells are addressed as (reel, line), matching the Point used by the sticky icons
        /// controller.
        /// </summary>
        private bool IsSticked(int reel, int line)
        {
            return _iconsController.IsExists(new Monosyne.Point(reel, line));
        }

        private int[] GetStartingReels(int engineIndex)
        {
            List<int> result = new List<int>();
            int firstIndex = Slot348Constants.ReSpinsEngineIndexes.First();
            int localIndex = engineIndex - firstIndex;
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            {
                for (int i = 0; i < engine.ReelConfig.ReelCount; i++)
                {
                    if (!IsSticked(i, localIndex))
                    {
                        result.Add(i);
                    }
                }
            }
            return result.ToArray();
        }
    }
}
