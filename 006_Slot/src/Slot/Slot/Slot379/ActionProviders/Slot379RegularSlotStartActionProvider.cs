/*
 * Builds the action sequence that starts the reel engines for a spin. GetAction takes the regular
 * engine indexes and, in free spins, drops the engines the sticky-icon provider returns. It then
 * calls Shuffle on the list and hands it to CreateAllEnginesStart. That method clears the lines,
 * may start the looped spin sound, and adds one start step per engine from GetSingleEngineAction.
 * Each engine's start can also run AddSocialJackpotReelAnticipation, but only when
 * GetViewReelsEmptyIcons finds exactly one empty icon in the current response. The stop provider
 * in this document fades the same start-spin sound under its own conditions.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame.StickyIcon;
using TelmeRia.Slot.Slot.Slot379.Features.Anticipator;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders
{
    public class Slot379RegularSlotStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly ISlot355ParamsConfig _paramsConfig;
        /// <summary>
        /// Condition fetched under the key "IsFreeSpinMode". It decides which spin config supplies
        /// each engine's acceleration and speed, while _slotStateProvider.IsFreespins drives engine
        /// filtering and the start sound.
        /// </summary>
        private readonly ICondition _isFreeSpins;
        /// <summary>
        /// Holds the condition registered as "IsEndSuperFreeSpinsCurrentRoundWalkingIcons". The
        /// anticipation step is blocked while this, _isEndSuperFs or _isEndFreeSpins is satisfied.
        /// </summary>
        private readonly ICondition _isStartSuperFs;
        private readonly ICondition _isEndSuperFs;
        private readonly Slot379WalkingIconAnimationController _walkingIconAnimationController;
        private readonly Slot379StickyIconsProvider _slot379StickyIconsProvider;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isEndFreeSpins;
        private readonly Slot379IconsConfig _iconsConfig;
        private readonly IStickyIconController _stickyIconController;
        private readonly IIconMovementController _movementController;

        public Slot379RegularSlotStartActionProvider(
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            IMultiGameConfig gameConfig,
            ISlot355ParamsConfig paramsConfig,
            ISlotStateProvider slotStateProvider,
            Slot379StickyIconsProvider slot379StickyIconsProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot379IconsConfig iconsConfig,
            IStickyIconController stickyIconController,
            IIconMovementController movementController,
            IConditionProvider conditionProvider,
            Slot379WalkingIconAnimationController walkingIconAnimationController)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _gameConfig = gameConfig;
            _paramsConfig = paramsConfig;
            _slotStateProvider = slotStateProvider;
            _slot379StickyIconsProvider = slot379StickyIconsProvider;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
            _stickyIconController = stickyIconController;
            _movementController = movementController;
            _walkingIconAnimationController = walkingIconAnimationController;
            // Conditions are looked up once by string key and kept. They are queried through
            // IsSatisfied inside the action builders below.
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinMode");
            _isStartSuperFs = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRoundWalkingIcons");
            _isEndSuperFs = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsWalkingIcons");

            _isEndFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEndFunc");
        }

        public AbstractIntervalAction GetAction()
        {
            // ToList gives a new list, so Except and Shuffle work on it rather than on the
            // config's collection.
            var startEngine = _paramsConfig.RegularEnginesIndexes.ToList();
            // Fetched in every state, but applied only when the slot is in free spins.
            var stickyEngines = _slot379StickyIconsProvider.GetEnginesToStopInFreeSpins();
            if (_slotStateProvider.IsFreespins)
            {
                // Except drops duplicates as well as the sticky engines. An index listed twice in
                // the config therefore starts once in free spins but twice otherwise.
                startEngine = startEngine.Except(stickyEngines).ToList();
            }

            // Shuffle's return value is not used; whatever order startEngine holds after this call
            // is the order CreateAllEnginesStart follows.
            startEngine.Shuffle();

            var actions = CreateAllEnginesStart(startEngine);

            return actions.Count > 0
                ? (AbstractIntervalAction) new SeriesAction(actions)
                : new EmptyIntervalAction(0f);
        }

        /// <summary>
        /// Produces, in order: the line clear for the animation engine, the looped start sound
        /// outside free spins, then one ParallelInterval per engine in startingOrder, pairing an
        /// empty interval with that engine's start.
        /// </summary>
        private List<AbstractIntervalAction> CreateAllEnginesStart(IList<int> startingOrder)
        {
            var actions = new List<AbstractIntervalAction>();

            // Lines are always cleared on the animation engine's render object, whichever engines
            // start.
            actions.Add(new ClearLinesAction(_linesObject.MultiLinesRenderObjects[_paramsConfig.AnimEngineIndex]));

            if (!_slotStateProvider.IsFreespins)
            {
                // Added only outside free spins, per _slotStateProvider.
                actions.Add(new PlaySoundLoopedAction(_soundModel.GetStartSpinSound()));
            }

            for (int i = 0; i < startingOrder.Count; i++)
            {
                // Integer division groups positions in fives. For example, i = 0..4 gives 0, i =
                // 5..9 gives 5, and i = 12 gives 10, so the five engines in each group get the
                // same empty-interval length.
                var emptyActions = new EmptyIntervalAction(i / 5 * 5);
                var singleEngine = GetSingleEngineAction(startingOrder[i]);
                actions.Add(new ParallelInterval(emptyActions, singleEngine));
            }

            return actions;
        }

        /// <summary>
        /// One engine's start, built with that engine, the animation engine's lines and its regular
        /// spin config. Only reel 0 is started.
        /// </summary>
        private AbstractIntervalAction GetSingleEngineAction(int engineIndex)
        {
            var action =
                new SlotStartActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                        _linesObject.MultiLinesRenderObjects[_paramsConfig.AnimEngineIndex],
                        _gameConfig.GameConfigs[engineIndex].RegularSpinConfig)
                    .AddSingleReelStart(0, (b, index) =>
                    {
                        // Acceleration and speed both come from FreeSpinConfig when the
                        // IsFreeSpinMode condition holds, and from RegularSpinConfig otherwise.
                        // The condition is asked separately for each value.
                        b.AddStartSpin(
                            _isFreeSpins.IsSatisfied()
                            ? _gameConfig.GameConfigs[engineIndex].FreeSpinConfig.AccelerationDuration
                            : _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.AccelerationDuration,
                            _isFreeSpins.IsSatisfied()
                            ? _gameConfig.GameConfigs[engineIndex].FreeSpinConfig.SpinSpeed
                            : _gameConfig.GameConfigs[engineIndex].RegularSpinConfig.SpinSpeed, 1);
                    })
                    .AddCustomIf(new FuncIntervalAction(AddSocialJackpotReelAnticipation, true), () =>
                        GetViewReelsEmptyIcons().Count == 1 &&
                        !_isStartSuperFs.IsSatisfied() &&
                        !_isEndSuperFs.IsSatisfied() &&
                        !_isEndFreeSpins.IsSatisfied()
                         ).Build();
            return action;
        }

        /// <summary>
        /// Does nothing when the walking-icon positions are null or empty. Otherwise only the first
        /// position is used: the sticky anticipator control at that position is looked up and
        /// handed to the walking-icon controller.
        /// </summary>
        private void AddSocialJackpotReelAnticipation()
        {
            if (_movementController.ExistingPositions.IsNullOrEmpty())
            {
                return;
            }

            var anticipatorWalkingIconPosition = _movementController.ExistingPositions[0];
            var stickyAnticipatorUiControl =
                _stickyIconController.GetIcon<Slot379StickyAnticipatorUiControl>(anticipatorWalkingIconPosition);
            _walkingIconAnimationController.PlaySuperFreeSpinAnticipation(stickyAnticipatorUiControl);
        }

        /// <summary>
        /// Searches the current spin response for the configured empty icon; ToList lets callers
        /// read Count.
        /// </summary>
        private List<IconIndex> GetViewReelsEmptyIcons()
        {
            var emptyIndex = _iconsConfig.EmptyIcon;
            var emptySub = _responseProvider.Current.FindIcons(emptyIndex);

            return emptySub.ToList();
        }
    }
}
