/*
 * Moves the left and right pot scene nodes through numbered state-machine states that follow each
 * bowl's progression. Each pot keeps a current value and a next value. The position of the current
 * value in the configured threshold list gives the number used in the idle, slap and transition
 * state names. The next value is only checked for being above zero, which marks a pot that should
 * move up a step instead of slapping. InitializeStates seeds the values from the start-game
 * response, ResetStates clears them for the pots the respin mode names, and GetHitActionAsync
 * recalculates them from the latest spin progress before it plays slaps and transitions, with lion
 * reactions from the lions controller joined into the same action tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Conditions;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot367.Features
{
    public class Slot367PotController
    {
        private const string RightPotId = "pot_right";
        private const string LeftPotId = "pot_left";
        /// <summary>
        /// In these templates {0} is the threshold index, and in a transition {1} is the index one
        /// higher, so index 2 gives pot_2_slap, pot_2_3 and the following idle pot_3.
        /// </summary>
        private const string PotHit = "pot_{0}_slap";
        private const string PotIdle = "pot_{0}";
        private const string PotTransition = "pot_{0}_{1}";

        /// <summary>
        /// These values are passed to DelayAction. DelayAction is the pause before a slap or a
        /// batch of transitions starts, and DelayTransitionAction and DelayHit set the least time a
        /// transition or slap plays before its idle state follows.
        /// </summary>
        private const int DelayAction = 700;
        private const int DelayTransitionAction = 1000;
        private const int DelayHit = 1000;
        private const int IndexOffset = 1;
        /// <summary>
        /// MaxStateValue is the next value a respin trigger sets and the current value a recovered
        /// respin pot gets, and a pot whose current value sits at threshold index IndexMaxValue no
        /// longer slaps.
        /// </summary>
        private const int MaxStateValue = 100;
        private const int IndexMaxValue = 6;

        /// <summary>
        /// The nodes are lazy, so the scene is searched only when a pot is first used and not while
        /// the controller is being built.
        /// </summary>
        private readonly Lazy<ControlNode> _leftPot;
        private readonly Lazy<ControlNode> _rightPot;
        private readonly IFramePulse _framePulse;

        private readonly IResponseProvider<Slot367MaasSpinModel> _maasResponseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;

        private readonly Slot367LionsController _lionsController;
        private readonly Slot367ProgressionConfig _progressionConfig;

        private readonly ICondition _isRsStart;
        private readonly IResponseCondition<SpinResponse> _isRespinsRecovery;
        private readonly ICondition _isRespinUpgrade;
        private readonly IResponseCondition<SpinResponse> _reSpinCondition;

        private readonly ISlot367StickyIconProvider _stickyIconProvider;
        private readonly Slot367IconsConfig _iconsConfig;

        /// <summary>
        /// The current values are threshold entries whose index picks the state names. The next
        /// values are only compared against zero, to choose between a transition and a slap.
        /// </summary>
        private int _leftPotCurrentState;
        private int _leftPotNextState;
        private int _rightPotCurrentState;
        private int _rightPotNextState;

        /// <summary>
        /// This is null when there is no MaaS spin response yet or the response has no progress
        /// update.
        /// </summary>
        private MaasProgressUpdateModel CurrentProgress => _maasResponseProvider.Current?.ProgressUpdate;
        /// <summary>
        /// Maps a respin mode to the action that zeroes the matching pots.
        /// </summary>
        private Dictionary<Slot367RespinMode, Action> _resetStates;

        public Slot367PotController(ISlotSceneProvider slotScene, IFramePulse framePulse,
                                    IResponseProvider<Slot367MaasSpinModel> maasResponseProvider,
                                    Slot367ProgressionConfig progressionConfig,
                                    IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider,
                                    Slot367LionsController lionsController,
                                    IConditionProvider conditionProvider,
                                    IResponseProvider<SpinResponse> spinResponseProvider,
                                    ISlot367StickyIconProvider stickyIconProvider,
                                    IResponseProvider<SpinResponse> responseProvider,
                                    Slot367IconsConfig iconsConfig)
        {
            _framePulse = framePulse;
            _maasResponseProvider = maasResponseProvider;
            _progressionConfig = progressionConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _lionsController = lionsController;
            _spinResponseProvider = spinResponseProvider;
            _stickyIconProvider = stickyIconProvider;
            _iconsConfig = iconsConfig;
            _reSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");

            _rightPot = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(RightPotId));
            _leftPot = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(LeftPotId));
            _isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
            _isRespinsRecovery = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsRecovery");
            _isRespinUpgrade = conditionProvider.GetCondition<ICondition>(Slot367ConditionConstants.IsRespinUpgrade);
            // The map must exist before ResetStates runs, so it is filled here.
            InitializeResetStates();
        }

        /// <summary>
        /// Call this once the start-game response is available. Without a progress state the values
        /// stay as they are and no idle state is posted.
        /// </summary>
        public void InitializeStates()
        {
            if (_startGameResponseProvider.Current?.ProgressState == null) return;
            UpdatePotCurrentState(_progressionConfig.LeftBowlKey, ref _leftPotCurrentState);
            UpdatePotCurrentState(_progressionConfig.RightBowlKey, ref _rightPotCurrentState);

            IdleState();
        }

        public void ResetStates()
        {
            // A mode with no entry, such as None, clears nothing, but the idle states are still
            // reposted from the current values.
            var reSpinKey = _maasResponseProvider.Current.RespinMode;
            if (_resetStates.ContainsKey(reSpinKey))
            {
                _resetStates[reSpinKey].Invoke();
            }

            IdleState();
        }

        /// <summary>
        /// When the reels show none of the counted icons, a finished task comes back and
        /// progression is not recalculated. Otherwise the progression update has to run first,
        /// because both the hit builder and the transition builder read the new next and current
        /// values.
        /// </summary>
        public Task GetHitActionAsync(CancellationToken token)
        {
            if(!AnyWildsOnReels()) {
                return Task.CompletedTask;
            }

            UpdateProgression();

            return _framePulse.StartActionSafeAsync(
                new ParallelInterval(GetHitActions(),
                                     GetPotsTransitions()),
                token);
        }

        private void InitializeResetStates()
        {
            _resetStates = new Dictionary<Slot367RespinMode, Action>
            {
                {Slot367RespinMode.BothLions, ResetBoth},
                {Slot367RespinMode.LeftLion, ResetLeft},
                {Slot367RespinMode.RightLion, ResetRight},
            };
        }

        private void ResetBoth()
        {
            ResetLeft();
            ResetRight();
        }

        /// <summary>
        /// ResetStates follows this with IdleState, which posts the idle state for the threshold
        /// index of the value 0.
        /// </summary>
        private void ResetLeft()
        {
            _leftPotCurrentState = 0;
            _leftPot.Value.PostStateMachineEvent("default");
        }

        private void ResetRight()
        {
            _rightPotCurrentState = 0;
            _rightPot.Value.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Example: a left value found at threshold index 3 posts pot_3 to the left node.
        /// </summary>
        private void IdleState()
        {
            var rightIndex = GetRightIndex();
            var leftIndex = GetLeftIndex();

            _rightPot.Value.PostStateMachineEvent(string.Format(PotIdle, rightIndex));
            _leftPot.Value.PostStateMachineEvent(string.Format(PotIdle, leftIndex));
        }

        /// <summary>
        /// The value is resolved in this order. If respins are being recovered for this pot's lion
        /// or for BothLions, the value becomes MaxStateValue. Otherwise, if there is a spin
        /// progress update, UpdateProgression recalculates both pots through their fields.
        /// Otherwise the highest passed checkpoint in the start-game state is used, and a missing
        /// bowl or an empty list gives 0.
        /// </summary>
        private void UpdatePotCurrentState(string bowlKey, ref int potCurrentState)
        {
            var needValidateCondition = false;
            if (_isRespinsRecovery.IsSatisfied(_spinResponseProvider.Current, _spinResponseProvider.Previous))
            {
                var key = bowlKey == _progressionConfig.LeftBowlKey
                    ? Slot367RespinMode.LeftLion
                    : Slot367RespinMode.RightLion;

                var respinMode = _startGameResponseProvider.Current.RespinMode;

                needValidateCondition = respinMode == key || respinMode == Slot367RespinMode.BothLions;
            }

            if (needValidateCondition)
            {
                potCurrentState = MaxStateValue;
                return;
            }

            if (CurrentProgress != null)
            {
                UpdateProgression();
                return;
            }

            if (_startGameResponseProvider.Current.ProgressState.TryGet(bowlKey, out var progress))
            {
                potCurrentState = progress.PassedCheckPoints.IsNullOrEmpty()
                                      ? 0
                                      : Convert.ToInt16(progress.PassedCheckPoints.Max());
                return;
            }

            potCurrentState = 0;
        }

        /// <summary>
        /// A pot slaps only when it is not about to advance and, during respins, it is not the lion
        /// named by the respin mode. In every other case it gets an empty action, so the parallel
        /// pair still completes.
        /// </summary>
        private AbstractIntervalAction GetHitActions()
        {
            var mode = Slot367RespinMode.None;
            var isReSpin = _reSpinCondition.IsSatisfied(_spinResponseProvider.Current, _spinResponseProvider.Previous);

            if(_maasResponseProvider.Current != null) {
                mode = _maasResponseProvider.Current.RespinMode;
            }

            return new ParallelInterval(
                _leftPotNextState > 0 || (isReSpin && mode == Slot367RespinMode.LeftLion) 
                    ? new EmptyIntervalAction()
                    : GetHitAction(_progressionConfig.LeftBowlKey),
                _rightPotNextState > 0 || (isReSpin && mode == Slot367RespinMode.RightLion)
                    ? new EmptyIntervalAction()
                    : GetHitAction(_progressionConfig.RightBowlKey));
        }

        /// <summary>
        /// A pot at threshold index IndexMaxValue gets no slap. Any other pot waits, plays the slap
        /// for its current index, then returns to the idle state for that same index.
        /// </summary>
        private AbstractIntervalAction GetHitAction(string key)
        {
            var currentIndex = 0;
            ControlNode pot = null;
            if (key == _progressionConfig.LeftBowlKey) {
                currentIndex = GetLeftIndex();
                pot = _leftPot.Value;
            }
            if (key == _progressionConfig.RightBowlKey) {
                currentIndex = GetRightIndex();
                pot = _rightPot.Value;
            }

            if (currentIndex == IndexMaxValue) return new EmptyIntervalAction();

            return new SeriesAction(
                new DelayAction(DelayAction),
                GetHitAction(pot, string.Format(PotHit, currentIndex), string.Format(PotIdle, currentIndex)));
        }

        /// <summary>
        /// This is the position of the current value in the right threshold list, and that
        /// position, not the value itself, is what the state names use.
        /// </summary>
        private int GetRightIndex()
        {
            return _progressionConfig.RightThreshold.IndexOf(_rightPotCurrentState);
        }

        private int GetLeftIndex()
        {
            return _progressionConfig.LeftThreshold.IndexOf(_leftPotCurrentState);
        }

        /// <summary>
        /// The state names are formatted from the current indices before any upgrade recalculation.
        /// A transition that is added gets a roar instead of a puff-up when the current respin mode
        /// is that pot's lion or BothLions.
        /// </summary>
        private AbstractIntervalAction GetPotsTransitions()
        {
            if(!AnyWildsOnReels()) {
                return new EmptyIntervalAction();
            }

            FormatStates(_progressionConfig.LeftBowlKey, out var leftTransitionState, out var leftIdle);
            FormatStates(_progressionConfig.RightBowlKey, out var rightTransitionState, out var rightIdle);

            var intervals = new List<AbstractIntervalAction>();
            var reSpinCondition = _reSpinCondition.IsSatisfied(_spinResponseProvider.Current, _spinResponseProvider.Previous);
            var respinMode = _maasResponseProvider.Current.RespinMode;

            var isUpgrade = _isRespinUpgrade.IsSatisfied();

            if (_leftPotNextState > 0)
            {
				// Conditions to suppress pot transition: RS + left lion, or upgrade
                if (!reSpinCondition || respinMode != Slot367RespinMode.LeftLion)
                {
                    if (!isUpgrade)
                    {
                        var isRsTrigger = respinMode == Slot367RespinMode.LeftLion || respinMode == Slot367RespinMode.BothLions;
                        intervals.Add(GetCombinedTransitionAction(_leftPot.Value, leftTransitionState, leftIdle, isRsTrigger, _progressionConfig.LeftBowlKey));
                    }
                }
            }

            if (_rightPotNextState > 0)
            {
				// Conditions to suppress pot transition: RS + right lion (but not on upgrade)
                if (!reSpinCondition || respinMode != Slot367RespinMode.RightLion || isUpgrade)
                {
                    var isRsTrigger = respinMode == Slot367RespinMode.RightLion || respinMode == Slot367RespinMode.BothLions;
                    intervals.Add(GetCombinedTransitionAction(_rightPot.Value, rightTransitionState, rightIdle, isRsTrigger, _progressionConfig.RightBowlKey));
                }
            }

            // An upgrade spin returns its own sequence in place of the batch collected above.
            if (isUpgrade)
            {
                return GetRespinUpgradeTransitions();
            }

            return new SeriesAction(
                new DelayAction(DelayAction),
                new ParallelInterval(intervals));
        }

        /// <summary>
        /// The upgrade animates the pot opposite the lion named by the earlier respin mode. An
        /// earlier LeftLion mode means the right pot and the right-bowl lion, and any other mode
        /// means the left ones. That pot's progress is forced to its threshold maximum before the
        /// names are formatted, so the transition runs from that maximum's index to the next. The
        /// steps are the pot transition, then the lion wake-up, then both lions roaring alongside a
        /// delay.
        /// </summary>
        private AbstractIntervalAction GetRespinUpgradeTransitions()
        {
            var lionMode = Slot367RespinMode.None;
            // The previous MaaS response is used first. If it is absent the start-game mode is
            // used, and if neither exists the mode is None.
            if (_maasResponseProvider.Previous != null)
            {
                lionMode = _maasResponseProvider.Previous.RespinMode;
            }
            else if (_startGameResponseProvider.Current != null)
            {
                lionMode = _startGameResponseProvider.Current.RespinMode;
            }

            var isLeftLion = lionMode == Slot367RespinMode.LeftLion;
            var lionKey = isLeftLion
                ? _progressionConfig.RightBowlKey
                : _progressionConfig.LeftBowlKey;
            var lionPot = isLeftLion ? _rightPot.Value : _leftPot.Value;

            string potTransition;
            string potIdle;

            if (lionMode == Slot367RespinMode.LeftLion)
            {
                UpdateProgress(_progressionConfig.RightBowlKey, ref _rightPotNextState, ref _rightPotCurrentState, true);
                FormatStates(_progressionConfig.RightBowlKey, out potTransition, out potIdle);
            }
            else
            {
                UpdateProgress(_progressionConfig.LeftBowlKey, ref _leftPotNextState, ref _leftPotCurrentState, true);
                FormatStates(_progressionConfig.LeftBowlKey, out potTransition, out potIdle);
            }

            var lionWakeUpAction = _lionsController.LionWakeUp(lionKey);
            var transitionAction = GetPotTransitionAction(lionPot, potTransition, potIdle);

            return new SeriesAction(
                transitionAction,
                lionWakeUpAction,
                new ParallelInterval(
                    new DelayAction(DelayTransitionAction),
                    _lionsController.BothLionsRoar(true)));
        }

        /// <summary>
        /// On a normal advance the transition and the lion puff-up play together. On a respin
        /// trigger the transition plays first, then the roar alongside a delay, so the lion reacts
        /// only after the pot has changed state.
        /// </summary>
        private AbstractIntervalAction GetCombinedTransitionAction(ControlNode pot, string transition, string idle, bool isRsTrigger, string bowlKey)
        {
            var potTransitionAction = GetPotTransitionAction(pot, transition, idle);
            AbstractIntervalAction action = new ParallelInterval(
                potTransitionAction,
                _lionsController.LionPuffUp(bowlKey, false));
            if (isRsTrigger)
            {
                action = new SeriesAction(
                    potTransitionAction,
                    new ParallelInterval(
                    new DelayAction(DelayTransitionAction),
                    _lionsController.LionRoar(bowlKey, false)));
            }

            return action;
        }

        /// <summary>
        /// Example: a current value at left threshold index 2 gives the transition pot_2_3 and the
        /// idle pot_3.
        /// </summary>
        private void FormatStates(string key, out string stateTransition, out string idle)
        {
            var index = key == _progressionConfig.LeftBowlKey ? GetLeftIndex() : GetRightIndex();
            stateTransition = string.Format(PotTransition, index, index + IndexOffset);
            idle = string.Format(PotIdle, index + IndexOffset);
        }

        /// <summary>
        /// This skips when there is nothing to apply, unless an upgrade is active. Pots are flagged
        /// as respin triggers only on a respin start or an upgrade, and the respin mode then
        /// decides which: BothLions flags both pots, while LeftLion or RightLion flags one.
        /// </summary>
        private void UpdateProgression()
        {
            if (!_isRespinUpgrade.IsSatisfied() && (CurrentProgress == null || CurrentProgress.Items.IsNullOrEmpty())) return;

            var respinMode = _maasResponseProvider.Current.RespinMode;

            var isLeftRsTrigger = false;
            var isRightRsTrigger = false;

            if (_isRsStart.IsSatisfied() || _isRespinUpgrade.IsSatisfied())
            {
                isLeftRsTrigger = respinMode == Slot367RespinMode.LeftLion || respinMode == Slot367RespinMode.BothLions;
                isRightRsTrigger = respinMode == Slot367RespinMode.RightLion || respinMode == Slot367RespinMode.BothLions;
            }

            UpdateProgress(_progressionConfig.LeftBowlKey, ref _leftPotNextState, ref _leftPotCurrentState, isLeftRsTrigger);
            UpdateProgress(_progressionConfig.RightBowlKey, ref _rightPotNextState, ref _rightPotCurrentState, isRightRsTrigger);
        }

        /// <summary>
        /// With a trigger, next becomes MaxStateValue and current becomes the configured maximum
        /// threshold value. Otherwise next is the largest checkpoint delta, or 0 when there is
        /// none. Without a delta, current jumps to the highest total. With a delta, current becomes
        /// the highest total below the top one, so the transition starts from the step before the
        /// one just reached. Example: totals 10, 20 and 30 with a delta of 30 give next 30 and
        /// current 20. A bowl missing from the items keeps its current value and gets next 0.
        /// </summary>
        private void UpdateProgress(string key, ref int nextState, ref int currentState, bool isRespinTrigger)
        {
            if (isRespinTrigger)
            {
                nextState = MaxStateValue;
                currentState = key == _progressionConfig.LeftBowlKey
                    ? _progressionConfig.LeftThresholdMaxState
                    : _progressionConfig.RightThresholdMaxState;
                return;
            }

            nextState = 0;
            if (CurrentProgress.Items.TryGetValue(key, out var progress))
            {
                if (!progress.CheckPointsDelta.IsNullOrEmpty())
                {
                    // Convert.ToInt16 throws OverflowException for values outside the short range.
                    nextState = Convert.ToInt16(progress.CheckPointsDelta.Max());
                }

                if (!progress.CheckPointsTotal.IsNullOrEmpty())
                {
                    var max = progress.CheckPointsTotal.Max();
                    if (nextState == 0)
                    {
                        currentState = Convert.ToInt16(max);
                        return;
                    }

                    // Totals within 0.001 of the maximum count as the maximum. If every total
                    // equals it, current keeps its old value.
                    var processed = progress.CheckPointsTotal.Where(t => Math.Abs(t - max) > 0.001f);
                    if (!processed.IsNullOrEmpty())
                    {
                        var state = nextState == 0 ? max : processed.Max();
                        currentState = Convert.ToInt16(state);
                    }
                }
            }
        }

        /// <summary>
        /// The slap plays alongside a DelayHit pause, so the idle state follows no sooner than that
        /// pause, even when the slap state is shorter.
        /// </summary>
        private AbstractIntervalAction GetHitAction(ControlNode pot, string hitState, string idleState)
        {
            return new SeriesAction(
                new ParallelInterval(
                    GetNodeActionWithoutException(pot, hitState),
                    new DelayAction(DelayHit)),
                GetNodeActionWithoutException(pot, idleState));
        }

        /// <summary>
        /// This has the same shape as a slap but is timed by DelayTransitionAction.
        /// </summary>
        private AbstractIntervalAction GetPotTransitionAction(ControlNode pot, string transition, string idle)
        {
            return new SeriesAction(
                new ParallelInterval(
                    GetNodeActionWithoutException(pot, transition),
                    new DelayAction(DelayTransitionAction)),
                GetNodeActionWithoutException(pot, idle));
        }

        /// <summary>
        /// During respins only newly stuck icons count. Otherwise the view reels must contain the
        /// first configured cash icon id, so CashIconIds needs at least one entry.
        /// </summary>
        private bool AnyWildsOnReels()
        {
            if(_reSpinCondition.IsSatisfied(_spinResponseProvider.Current, _spinResponseProvider.Previous)) {
                return _stickyIconProvider.GetNewStickyIconsIndexes().Any();
            }

            return _maasResponseProvider.Current.ViewReels.Find(_iconsConfig.CashIconIds[0]).Any();
        }

        /// <summary>
        /// When the node returns no action for the state name, an empty action stands in, so the
        /// enclosing sequences still run to completion.
        /// </summary>
        private AbstractIntervalAction GetNodeActionWithoutException(ControlNode node, string state)
        {
            return node.GetStateMachineAction(state) ?? new EmptyIntervalAction();
        }
    }
}
