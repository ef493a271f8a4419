/*
 * Decides whether to play the good-fortune show/hide animation and the precog animation after a
 * spin, and builds them into one action sequence ahead of the base animation. The base
 * good-fortune rules are kept, and the start checks are overridden with this game's free-spin,
 * win-amount and mega-win tests. Initialize must run before any action is built, because it
 * creates the start and end actions and finds the scene node those actions rely on. The same
 * sequence is reached either through the CreateAnimationActions override or through GetAction,
 * which adds nothing after it.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot147;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Precog;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using TelmeRia.Core.Actions;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot361.GoodFortune
{
    /// <summary>
    /// Good-fortune component that also acts as an action provider, so slot code can pull the
    /// finished sequence without a base animation.
    /// </summary>
    internal class Slot361GoodFortuneComponent : Slot147GoodFortuneComponent, ISlotActionProvider
    {
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly Slots.Common.StagesBase.IStageHolder _stageHolder;
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinModel;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly GameFeatureManager _betManager;
        private readonly Slot361PrecogController _precogAnimation;

        /// <summary>
        /// Free-spin chance out of 100, used in place of the base probability whenever the current
        /// response has free spins.
        /// </summary>
        private const int FsGoodFortuneProbability = 25;
        
        public Slot361GoodFortuneComponent(
            Slots.Common.StagesBase.IStageHolder stageHolder,
            IResponseProvider<Slot361MaasSpinModel> maasSpinModel,
            IResponseProvider<SpinResponse> spinResponse,
            GameFeatureManager betManager,
            Slot361PrecogController precogAnimation,
            int probability,
            int minimalWinMultiplier,
            ISlotFastSpinConditionProvider fastSpinConditionProvider) : base(probability, minimalWinMultiplier)
        {
            _stageHolder = stageHolder;
            _maasSpinModel = maasSpinModel;
            _spinResponse = spinResponse;
            _betManager = betManager;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _precogAnimation = precogAnimation;
        }

        /// <summary>
        /// Fills the fields used later by CreateAnimationActions: an activator on the game's frame
        /// pulse, the "good_fortune" scene node, and interval actions wrapping OnFeatureStart and
        /// OnFeatureEnd. It also subscribes OnActiveChanged to the game scene's active state.
        /// </summary>
        public override void Initialize()
        {
            _actionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
            _goodFortuneAnimationHolderNode = MachineEnvironment.SlotScene.FindById<ControlNode>("good_fortune");
            _featureStartAction = new FuncIntervalAction(() => OnFeatureStart());
            _featureEndAction = new FuncIntervalAction(() => OnFeatureEnd());
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        /// <summary>
        /// Uses an EmptyIntervalAction as the base, so when neither feature applies the caller gets
        /// an action that does nothing.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            return CreateAnimationActions(_spinResponse.Current, _spinResponse.Previous,
                                          new EmptyIntervalAction());
        }

        /// <summary>
        /// Both checks are worked out from the response provider's current and previous responses,
        /// not from the arguments. Fast spin returns the base animation unchanged even when a
        /// feature would qualify.
        /// </summary>
        protected override AbstractIntervalAction CreateAnimationActions(SpinResponse current, SpinResponse previous,
                                                                         AbstractIntervalAction baseAnimation)
        {
            var canEnabled = IsStartGoodFortuneAnimation(_spinResponse.Current, _spinResponse.Previous);
            var canPrecog = _precogAnimation.CanRunPrecog();
            
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return baseAnimation;
            }
            if (!canEnabled && !canPrecog)
            {
                return baseAnimation;
            }

            // Order of the sequence: start action, show, hide, precog task, end action, then the
            // base animation. The start and end actions wrap the feature steps only, not the base
            // animation.
            var actions = new List<AbstractIntervalAction>();
            actions.Add(_featureStartAction);
            if (canEnabled)
            {
                actions.Add(_goodFortuneAnimationHolderNode.GetAnimation("show"));
                actions.Add(_goodFortuneAnimationHolderNode.GetAnimation("hide"));
            }

            if (canPrecog)
            {
                // The precog task is tied to the cancellation token of the stage that is current
                // when the sequence is built, so cancelling that stage ends the precog.
                actions.Add(new LazyTaskAction(
                                               (t) => _precogAnimation.PrecogAsync(
                                                _stageHolder.CurrentStage.StageCancellationToken),
                                               _stageHolder.CurrentStage.StageCancellationToken));
            }

            actions.Add(_featureEndAction);
            actions.Add(baseAnimation);
            return new SequenceInterval(actions);
        }

        /// <summary>
        /// During free spins a draw from RandomUtils.Next(0, 100) below 25 starts the feature.
        /// Outside free spins the base probability rule decides.
        /// </summary>
        protected override bool IsStartByProbability()
        {
            if (_spinResponse.Current.FreeSpins.Count > 0)
            {
                return RandomUtils.Next(0, 100) < FsGoodFortuneProbability;
            }

            return base.IsStartByProbability();
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is (free spins present and at their beginning)
        /// or (the model reports new free spins). Newly awarded free spins alone are enough.
        /// </summary>
        protected override bool IsStartByFreeSpins(SpinResponse current, SpinResponse previous)
        {
            return current.FreeSpins.Count > 0 && current.FreeSpins.IsBegin || 
                   _maasSpinModel.Current.NewFreeSpinCount > 0;
        }

        /// <summary>
        /// Inclusive threshold of bet feature value times multiplier. For example, a feature value
        /// of 2 and a multiplier of 10 give a threshold of 20, so a win of exactly 20 starts the
        /// feature.
        /// </summary>
        protected override bool IsStartByWinAmount(SpinResponse current)
        {
            return current.WinAmount >= _betManager.FeatureValue * _minimalWinMultiplier;
        }

        /// <summary>
        /// Re-spins and jackpots never start good fortune in this game.
        /// </summary>
        protected override bool IsStartByReSpins(SpinResponse current, SpinResponse previous)
        {
            return false;
        }

        protected override bool IsStartByJackpot(SpinResponse current)
        {
            return false;
        }

        protected override bool IsStartByBigMegaWin(SpinResponse current)
        {
            return ExtraWinHelper.IsMegaWin(current.WinType);
        }
    }
}
