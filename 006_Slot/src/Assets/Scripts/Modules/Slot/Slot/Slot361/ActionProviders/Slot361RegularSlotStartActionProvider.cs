/*
 * Builds the action that starts a regular spin across several reel engines. Calling GetAction has
 * immediate side effects: it cancels the shared Slot361 cancellation token, forces icon
 * replacement and stops every aggregated icon animation. The returned series, which plays later,
 * holds a delay, then the looped start sound and frame reset when not in free spins, then one
 * start action per engine in the configured order. Each engine's start comes from
 * SlotStartActionBuilder with that engine's regular spin config and ForceNoWin, and the
 * acceleration and speed hooks are virtual so subclasses can change them per engine.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.IconAnimations;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot361.ActionProviders
{
    public class Slot361RegularSlotStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Slot361ParamsConfig _paramsConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot361AnimationAggregatorController _animationAggregatorController;
        private readonly Slot361KnightFrameComponent _frameController;
        private readonly Slot361CancellationToken _cancellationToken;

        public Slot361RegularSlotStartActionProvider(IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            Slot361ParamsConfig paramsConfig,
            ISlotStateProvider slotStateProvider,
            Slot361KnightFrameComponent frameController,
            Slot361CancellationToken cancellationToken,
            Slot361AnimationAggregatorController animationAggregatorController)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _paramsConfig = paramsConfig;
            _slotStateProvider = slotStateProvider;
            _frameController = frameController;
            _cancellationToken = cancellationToken;
            _animationAggregatorController = animationAggregatorController;
        }

        public AbstractIntervalAction GetAction()
        {
            var actions = new List<AbstractIntervalAction>();
            actions.Add(new DelayAction(500f));
            actions.AddRange(CreateAllEnginesStart(_paramsConfig.RegularEnginesIndexes));
            // These three calls run when the action is built, not when it plays, so pending
            // Slot361 work and icon animations stop before the delay begins.
            _cancellationToken.Cancel();
            _animationAggregatorController.ForceReplaceIcons();
            _animationAggregatorController.StopAll();
            // The delay is always added first, so the list is never empty at this point.
            return actions.Count > 0 ? new SeriesAction(actions) : new EmptyIntervalAction();
        }

        /// <summary>
        /// startingOrder holds engine indexes, not counts; the list [2, 0, 1] starts engine 2
        /// first, then engine 0, then engine 1.
        /// </summary>
        private List<AbstractIntervalAction> CreateAllEnginesStart(IList<int> startingOrder)
        {
            var actions = new List<AbstractIntervalAction>();
            
            // Free spins skip the looped start sound and the frame reset, so both stay as they
            // were during the free-spin sequence.
            if (!_slotStateProvider.IsFreespins)
            {
                actions.Add(new PlaySoundLoopedAction(_soundModel.GetStartSpinSound()));
                actions.Add(_frameController.SetDefaultState());
            }
            
            for (int animEngine = 0; animEngine < startingOrder.Count; animEngine++)
            {
                var singleEngineAction = GetSingleEngineAction(startingOrder[animEngine]);
                
                // Each engine's action is wrapped in its own single-child ParallelInterval and
                // appended to the outer list in startingOrder.
                actions.Add(new ParallelInterval(singleEngineAction));
            }
            return actions;
        }

        /// <summary>
        /// The engine index selects the reel engine, the lines render object and the game config at
        /// the same position. All three lists must therefore cover every index in
        /// RegularEnginesIndexes.
        /// </summary>
        protected virtual AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex],
                    _soundModel, _linesObject.MultiLinesRenderObjects[engineIndex], _gameConfig.GameConfigs[engineIndex].RegularSpinConfig, BuildType.ForceNoWin)
                .AddSingleReelStart(0, (b, index) =>
                {
                    // Acceleration and speed go through the virtual hooks, so an override changes
                    // the start for that engine without rebuilding the action.
                    b.AddStartSpin(AccelerationDuration(engineIndex), SpinSpeed(engineIndex));
                }, BuildType.ForceNoWin).Build();
        }

        protected virtual int AccelerationDuration(int index)
        {
            return _gameConfig.GameConfigs[index].RegularSpinConfig.AccelerationDuration;
        }

        protected virtual int SpinSpeed(int index)
        {
            return _gameConfig.GameConfigs[index].RegularSpinConfig.SpinSpeed;
        }
    }
}
