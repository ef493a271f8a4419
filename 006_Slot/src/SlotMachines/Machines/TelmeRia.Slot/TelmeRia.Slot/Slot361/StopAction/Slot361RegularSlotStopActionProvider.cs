/*
 * Builds the action sequence that stops the reels after a spin. GetAction feeds the current and
 * previous responses to the landing animators. It then appends the reel stops, a footer switch to
 * busy-stop, and in some cases a fade of the spin start sound, and resets the spin cancellation
 * token. Stop order comes from the anticipation list in the response. With no list, the helper's
 * engine groups stop back to back; otherwise the order builder reshapes the grouping per
 * anticipation type and each group is followed by a delay. While anticipation can run, the
 * middle-position engine is left out of the group stops and stopped last, after its anticipation
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Slot.Slot361.ReelEngine;
using TelmeRia.Slot.Slot.Slot361.Precog;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Anticipation;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361RegularSlotStopActionProvider : ISlotActionProvider
    {
        private readonly Slot361PrecogController _precogController;

        protected readonly IStageHolder _stageHolder;

        private readonly ISpinStopFooter _footer;

        protected readonly IMultiReelEngine _multiReelEngine;

        protected readonly IReelSoundModel _soundModel;

        /// <summary>
        /// Processed at the start of every GetAction with the current and previous spin responses.
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IResponseProvider<Slot361MaasSpinModel> _maasResponseProvider;

        protected readonly IMultiEngineResponseHolder _responseHolder;

        private readonly ISlotStateProvider _slotStateProvider;

        private readonly IResponseCondition<SpinResponse> _isFreeSpinsStartCondition;

        private readonly ICondition _isFreeSpinsCondition;

        private readonly ICondition _isFreeSpinsEndCondition;

        protected readonly Slot361ReelEngineHelper _reelEngineHelper;

        private readonly Slot361KnightFrameComponent _frameController;

        /// <summary>
        /// Reset each time GetAction builds a sequence.
        /// </summary>
        private readonly Slot361CancellationToken _spinCancellationToken;

        private readonly Slot361EngineOrderBuilder _engineOrderBuilder;

        protected readonly Slot361WildAnticipationController _anticipationController;

        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot361RegularSlotStopActionProvider(Slot361PrecogController precogController,
            IStageHolder stageHolder,
            ISpinStopFooter footer,
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IList<ILandingAnimator> landingAnimators,
            ISlotStateProvider slotStateProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            Slot361ReelEngineHelper reelEngineHelper,
            IMultiEngineResponseHolder responseHolder,
            Slot361KnightFrameComponent frameController,
            Slot361CancellationToken spinCancellationToken,
            IResponseProvider<Slot361MaasSpinModel> maasResponseProvider,
            Slot361EngineOrderBuilder engineOrderBuilder,
            Slot361WildAnticipationController anticipationController, ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _precogController = precogController;
            _stageHolder = stageHolder;
            _footer = footer;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
            _slotStateProvider = slotStateProvider;
            _responseProvider = responseProvider;
            _reelEngineHelper = reelEngineHelper;
            _responseHolder = responseHolder;
            _frameController = frameController;
            _spinCancellationToken = spinCancellationToken;
            _maasResponseProvider = maasResponseProvider;
            _engineOrderBuilder = engineOrderBuilder;
            _anticipationController = anticipationController;
            _fastSpinConditionProvider = fastSpinConditionProvider;

            // Conditions are looked up by key once here and reused by GetAction and
            // CanPlayWildLanding.
            _isFreeSpinsStartCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpinsStart");
            _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsEndCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        }

        public AbstractIntervalAction GetAction()
        {
            // Runs while the actions are being built, before any of them play.
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);

            var actions = GetStopReelsActions();

            // Queued after every reel stop, so the footer reaches busy-stop only once all engines
            // have stopped.
            actions.Add(new FuncIntervalAction(() => _footer.ToBusyStop(), true));

            // && binds tighter than ||, so the fade happens when neither autospins nor free spins
            // are active, or when the response starts free spins; for example, autospins with an
            // ordinary response give no fade.
            if (!_slotStateProvider.IsAutospins && !_slotStateProvider.IsFreespins || _isFreeSpinsStartCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                actions.Add(new FadeStopSoundAction(_soundModel.GetStartSpinSound()));
            }

            // The reset happens at build time, not when the returned actions finish.
            _spinCancellationToken.Reset();
            
            return actions.Count > 0 ? new SeriesAction(actions) : new EmptyIntervalAction();
        }

        private List<AbstractIntervalAction> GetStopReelsActions()
        {
            var ordering = new List<List<int>>();

            // Null when the response has no anticipation block or the block has no list; Current
            // itself is dereferenced without a check.
            var anticipationResponse = _maasResponseProvider.Current.Anticipation?.Anticipation;
            
            // Without anticipation the helper's groups are used as is; each inner list is a set of
            // engine indexes that stop together.
            if (anticipationResponse == null)
            {
                ordering = _reelEngineHelper.GetEngineIndexes();
                
                return CreateAllEnginesStop(ordering);
            }
            
            // Starts from an empty ordering, and each item passes the current ordering to the
            // builder, so later items refine earlier ones; NUDGE instead replaces whatever came
            // before with the nudge ordering, so item order matters.
            foreach (var anticipationItem in anticipationResponse)
            {
                var type = GetType(anticipationItem.Type);

                switch (type)
                {
                    case Slot361AnticipationEnumeration.LAND_ALL_SCAT:
                        ordering =  _engineOrderBuilder.GetScattersIndexes(ordering);
                        break;
                    case Slot361AnticipationEnumeration.LAND_WILD:
                        ordering = _engineOrderBuilder.GetWildIndex(ordering);
                        break;
                    case Slot361AnticipationEnumeration.LAND_NON_JACKPOT:
                        ordering = _engineOrderBuilder.GetNonJackpotScattersIndexes(ordering);
                        break;
                    case Slot361AnticipationEnumeration.NUDGE:
                        ordering = _engineOrderBuilder.GetNudgeScenarioOrdering();
                        break;
                }
            }

            // A null result keeps the ordering built by the loop unchanged.
            var restOrder = _engineOrderBuilder.GetRestIndexes(ordering);
            
            if (restOrder != null)
            {
                ordering = restOrder;
            }

            return CreateSpecialAllEnginesStop(ordering);
        }

        /// <summary>
        /// Case-insensitive parse; on failure TryParse leaves the enum's default value, which the
        /// switch treats like any parsed value.
        /// </summary>
        private Slot361AnticipationEnumeration GetType(string type)
        {
            Enum.TryParse(type, true, out Slot361AnticipationEnumeration anticipationType);
            
            return anticipationType;
        }
        
        /// <summary>
        /// Groups follow each other without pauses once the caller wraps the list in a
        /// SeriesAction; the anticipation stop, when allowed, comes after all groups.
        /// </summary>
        private List<AbstractIntervalAction> CreateAllEnginesStop(List<List<int>> ordering)
        {
            var result = new List<AbstractIntervalAction>();

            foreach (var stopReels in ordering)
            {
                result.Add(GetStopReelsAction(stopReels));
            }

            if (_anticipationController.CanRunAnticipation())
            {
                result.Add(GetAnticipationAction());
            }

            return result;
        }
        
        private List<AbstractIntervalAction> CreateSpecialAllEnginesStop(List<List<int>> ordering)
        {
            var result = new List<AbstractIntervalAction>();

            foreach (var stopReels in ordering)
            {
                result.Add(GetStopReelsAction(stopReels));
                // Added after every group, the last one included, so the anticipation stop also
                // waits one delay.
                result.Add(new DelayAction(300));
            }

            if (_anticipationController.CanRunAnticipation())
            {
                result.Add(GetAnticipationAction());
            }

            return result;
        }

        /// <summary>
        /// Engines in one group stop in parallel. If the middle engine was the only member, the
        /// ParallelInterval gets an empty list.
        /// </summary>
        protected virtual AbstractIntervalAction GetStopReelsAction(List<int> stopReels)
        {
            var actions = new List<AbstractIntervalAction>();
            
            foreach (var engineIndex in stopReels)
            {
                // While anticipation can run, the middle engine is skipped here because
                // GetAnticipationAction stops it.
                if (_reelEngineHelper.GetEngineIndex(Slot361Constants.MiddlePosition.X, Slot361Constants.MiddlePosition.Y) == engineIndex && _anticipationController.CanRunAnticipation())
                {
                    continue;
                }
                
                // Per engine: stop sound, a quick-stop on reel 0 targeting
                // SubViewReels[engineIndex][0], then a wait for the slot to stop. The precog
                // background runs only on engine LastReelEngineIndexFromFirstReel, and only when
                // precog is allowed.
                var action = new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Regular)
                    .AddReelStopSound()
                    .AddSingleReelStopAction(0, (rb, index) =>
                    {
                        // The knight landing plays between the reel stop command and the wait for
                        // that reel, under the current stage's cancellation token.
                        rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][0])
                            .AddCustomIf(new LazyTaskAction(PlayKnightLanding, _stageHolder.CurrentStage.StageCancellationToken), () => CanPlayWildLanding(engineIndex))
                            .AddWaitReelStop();
                    }, BuildType.QuickStop)
                    .AddWaitSlotStop()
                    .AddCustomIf(new FuncIntervalAction(_precogController.Bg, true), () => _precogController.CanRunPrecog() && engineIndex == Slot361Constants.LastReelEngineIndexFromFirstReel)
                    .Build();

                actions.Add(action);
            }

            return new ParallelInterval(actions);
        }

        protected virtual AbstractIntervalAction GetAnticipationAction()
        {
            // Checked again because this virtual method can be called outside the two list
            // builders.
            if (!_anticipationController.CanRunAnticipation())
            {
                return new EmptyIntervalAction();
            }
            
            // Always the middle-position engine, the one skipped by GetStopReelsAction.
            var engineIndex = _reelEngineHelper.GetEngineIndex(Slot361Constants.MiddlePosition.X,
                Slot361Constants.MiddlePosition.Y);

            var action = new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Regular)
                .AddReelStopSound()
                .AddSingleReelStopAction(0, (rb, index) =>
                {
                    // The anticipation animation is queued before the reel stop in the same reel
                    // block, so the reel stops after it. The lambda ignores its own token and uses
                    // the stage token.
                    rb
                        .AddCustom(new LazyTaskAction(token => _anticipationController.RunAnticipationAnimationAsync(_stageHolder.CurrentStage.StageCancellationToken), _stageHolder.CurrentStage.StageCancellationToken))
                        .AddReelStop(_responseHolder.SubViewReels[engineIndex][0])
                        .AddCustomIf(new LazyTaskAction(PlayKnightLanding, _stageHolder.CurrentStage.StageCancellationToken), () => CanPlayWildLanding(engineIndex))
                        .AddWaitReelStop();
                }, BuildType.QuickStop)
                .AddWaitSlotStop()
                .Build();

            return action;
        }
        
        private AbstractIntervalAction GetSpecialStopReelsAction(List<int> ordering)
        {
            return new EmptyIntervalAction();
        }
        
        private bool CanPlayWildLandingAndAnticipation(int engineIndex)
        {
            return (CanPlayWildLanding(engineIndex) && engineIndex == 7 && _anticipationController.CanRunAnticipation())
                || (engineIndex == 7 && _anticipationController.IsFakeAnticipation());
        }
        
        /// <summary>
        /// False under fast spin. Otherwise the first symbol of the engine's first subview reel
        /// must be 1, and neither the free-spins nor the free-spins-end condition may hold.
        /// </summary>
        protected bool CanPlayWildLanding(int engineIndex)
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return false;
            }
            
            return _responseHolder.SubViewReels[engineIndex][0].First() == 1 && !_isFreeSpinsCondition.IsSatisfied() && !_isFreeSpinsEndCondition.IsSatisfied();
        }

        /// <summary>
        /// Cancellation is swallowed so a cancelled stage does not fault the stop sequence; any
        /// other exception still propagates.
        /// </summary>
        private async Task PlayKnightLanding(CancellationToken token)
        {
            try
            {
                await _frameController.PlayLandingAnimationAsync(token);
            }
            catch (OperationCanceledException)
            { }
        }
    }
}
