/*
 * Drives the two chest progress meters on the slot scene and their animations. Initialize
 * subscribes to the game state machine's AnimateScatters state and restores each chest's stage
 * from the start-game response. Each time that state is entered outside free spins, jackpots and
 * anticipation, the spin response's coin toss picks which chest or chests get a coin. The bowl
 * totals then decide whether a chest advances a stage or only plays a hit, and the scatter unlock
 * animation follows. TriggerChestsAsync plays the chest payoff and zeroes each triggered chest,
 * and ResetChestsAsync then returns zeroed chests to the first stage. The two progress fields are
 * the shared state, kept in step with each chest node's animation state named chest_{n}.
 */
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.IconAnimations;
using TelmeRia.Slot.Slot.Slot361.Jackpot;
using TelmeRia.Slot.Slot.Slot361.KnightFrame;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using TelmeRia.Slot.Components;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Core.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot361.Progression
{
    public class Slot361ProgressionComponent : SlotComponent
    {
        private readonly IResponseProvider<Slot361MaasStartGameModel> _maasStartGameResponseProvider;
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
        private readonly Slot361KnightFrameComponent _frameComponent;
        private readonly Slot361CoinsComponent _coinsComponent;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly IStageHolder _stageHolder;
        private readonly Slot361AnimationAggregatorController _animationController;
        private readonly IFramePulse _framePulse;
        private readonly Slot361AnticipationDataProvider _anticipationDataProvider;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly Lazy<ControlNode> _leftChest;
        private readonly Lazy<ControlNode> _rightChest;
        private const string ChestLeftId = "chest_left";
        private const string ChestRightId = "chest_right";
        private const string ChestStartProgressionStateId = "chest_1";
        private const int ResetProgression = 0;
        private const int BeginProgression = 1;
        /// <summary>
        /// Stage index of each chest, following the chest_{n} state names: 1 is the first stage,
        /// each reached checkpoint adds one, and 0 marks a chest that TriggerChestsAsync has
        /// triggered and that is waiting for ResetChestsAsync.
        /// </summary>
        private int _leftProgress;
        private int _rightProgress;
        private readonly Slot361IconsConfig _iconsConfig;
        private readonly Slot361CancellationToken _spinCancellationToken;
        private readonly Slot361AllJackpotsProcessor _jackpotsProcessor;
        private readonly ICondition _unlockScattersCondition;
        /// <summary>
        /// Checkpoint totals taken from the left bowl in the start-game response. They map any bowl
        /// total, left or right, to a stage index. The field stays null until SetChestProgression
        /// runs from Initialize.
        /// </summary>
        private double[] _chestCheckpoints;

        /// <summary>
        /// Read on each access, so callers get the token of whichever stage is current at that
        /// moment rather than one captured earlier.
        /// </summary>
        private CancellationToken _stageToken => _stageHolder.CurrentStage.StageCancellationToken;

        public Slot361ProgressionComponent(
            ISlotSceneProvider sceneProvider,
            IFramePulse framePulse,
            IResponseProvider<Slot361MaasSpinModel> maasSpinResponseProvider,
            IResponseProvider<Slot361MaasStartGameModel> maasStartGameResponseProvider,
            Slot361KnightFrameComponent frameComponent,
            IGameStateMachine<SpinResponse> gameStateMachine,
            IStageHolder stageHolder,
            IConditionProvider conditionProvider,
            Slot361IconsConfig iconsConfig,
            Slot361AnimationAggregatorController animationController,
            Slot361CancellationToken spinCancellationToken,
            Slot361CoinsComponent coinsComponent,
            Slot361AllJackpotsProcessor jackpotsProcessor,
            Slot361AnticipationDataProvider anticipationDataProvider,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _framePulse = framePulse;
            _maasStartGameResponseProvider = maasStartGameResponseProvider;
            _frameComponent = frameComponent;
            _gameStateMachine = gameStateMachine;
            _stageHolder = stageHolder;
            _iconsConfig = iconsConfig;
            _animationController = animationController;
            _spinCancellationToken = spinCancellationToken;
            _coinsComponent = coinsComponent;
            _jackpotsProcessor = jackpotsProcessor;
            _anticipationDataProvider = anticipationDataProvider;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            // The scene lookup is deferred to the first .Value access; after that each Lazy
            // returns the same node.
            _leftChest = new Lazy<ControlNode>((Func<ControlNode>)(() => sceneProvider.SlotScene.FindById<ControlNode>("chest_left")));
            _rightChest = new Lazy<ControlNode>((Func<ControlNode>)(() => sceneProvider.SlotScene.FindById<ControlNode>("chest_right")));
            _unlockScattersCondition = conditionProvider.GetCondition<ICondition>("UnlockScatters");
        }

        public override void Initialize()
        {
            base.Initialize();
            ((AbstractState)_gameStateMachine.GetState<BaseState>("AnimateScatters")).Entering += new Action(OnAnimateScatters);
            // Runs after the subscription; being async void, it lets Initialize return before the
            // idle chest states finish posting.
            SetChestProgression();
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            ((BaseState)_gameStateMachine.GetState<BaseState>("AnimateScatters")).Entering -= new Action(OnAnimateScatters);
        }

        private async void OnAnimateScatters()
        {
            // Any exception, cancellation included, is caught below so none leaves this async void
            // event handler.
            try
            {
                // Anticipation may be absent from the response, in which case null is passed to
                // IsAnyAnticipation.
                var anticipation = _maasSpinResponseProvider.Current.Anticipation?.Anticipation;
                // Chests are skipped during free spins, when any jackpot is present, or when
                // anticipation is shown; in those cases the scatter unlock below is skipped too.
                if (_maasSpinResponseProvider.Current.CurrentFreeSpinCount != 0
                    || _jackpotsProcessor.AnyJackpots()
                    || _anticipationDataProvider.IsAnyAnticipation(anticipation))
                    return;
                // The chest update uses the stage token and the unlock uses the spin token, so
                // each follows its own cancellation source. In fast spin the chest update is not
                // awaited, so the unlock starts at once.
                await UpdateChestProgression(_stageToken);
                await AnimateScattersAsync(_spinCancellationToken.CancellationToken);
            }
            catch (Exception ex)
            {
            }
        }

        public async Task AnimateScattersAsync(CancellationToken token)
        {
            // Nothing plays unless the UnlockScatters condition holds and the current view reels
            // contain at least one scatter or jackpot icon.
            if (!_unlockScattersCondition.IsSatisfied() || !AnyScatters())
                return;
            await _animationController.ReplaceAndPlayUnlockAsync(token).WithCancellation(token);
        }

        private bool AnyScatters()
        {
            // Union merges the jackpot and scatter icon ids and drops duplicates, e.g. jackpot
            // {10, 11} and scatter {11, 12} give {10, 11, 12}.
            List<int> icons = _iconsConfig.JackpotIcons.Union<int>((IEnumerable<int>)_iconsConfig.ScatterIcons).ToList<int>();
            return _maasSpinResponseProvider.Current.ViewReels.Find(icons).Any();
        }

        /// <summary>
        /// Plays the chest payoff for the chests named by the coin toss. Each chosen chest gets the
        /// throw and coin animation, then hit and unfold, and its progress is set to 0. Call
        /// ResetChestsAsync afterwards to put zeroed chests back on the first stage.
        /// </summary>
        public async Task TriggerChestsAsync(CancellationToken token)
        {
            Slot361CoinTossEnum coinToss = _maasSpinResponseProvider.Current.CoinToss.CoinTossResult;

            if (coinToss == Slot361CoinTossEnum.Left)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("left", token), token)
                    )
                ), token).WithCancellation<bool>(token);
                // Checked before and after the chest step, so a cancelled throw leaves the
                // progress field unchanged and cancellation still surfaces after the chest
                // finishes.
                token.ThrowIfCancellationRequested();
                _leftProgress = await TriggerAndResetProgression(_leftChest.Value, _leftProgress, token);
                token.ThrowIfCancellationRequested();
            }

            if (coinToss == Slot361CoinTossEnum.Right)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("right", token), token)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
                _rightProgress = await TriggerAndResetProgression(_rightChest.Value, _rightProgress, token);
                token.ThrowIfCancellationRequested();
            }

            // Both chests: the left series starts alongside the throw, while the right series
            // waits DelayAction(500f) first, so the coins land one after the other. Each series
            // writes only its own progress field.
            if (coinToss == Slot361CoinTossEnum.LeftRight)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("left", token), token),
                        new LazyTaskAction(async t => _leftProgress = await TriggerAndResetProgression(_leftChest.Value, _leftProgress, token), token)
                    ),
                    new SeriesAction(
                        new DelayAction(500f),
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("right", token), token),
                        new LazyTaskAction(async t => _rightProgress = await TriggerAndResetProgression(_rightChest.Value, _rightProgress, token), token)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
            }

            // Mirror of the LeftRight case, with the right chest first and the left chest delayed.
            if (coinToss == Slot361CoinTossEnum.RightLeft)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("right", token), token),
                        new LazyTaskAction(async t => _rightProgress = await TriggerAndResetProgression(_rightChest.Value, _rightProgress, token), token)
                    ),
                    new SeriesAction(
                        new DelayAction(500f),
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("left", token), token),
                        new LazyTaskAction(async t => _leftProgress = await TriggerAndResetProgression(_leftChest.Value, _leftProgress, token), token)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Plays hit, then unfold, both for the stage the chest currently has; the constant 0
        /// returned becomes the chest's new progress.
        /// </summary>
        private async Task<int> TriggerAndResetProgression(
          ControlNode node,
          int progress,
          CancellationToken token)
        {
            await PlayHitChestAnimAsync(node, progress, token).WithCancellation(token);
            await PlayChestTriggerAnimAsync(node, progress, token).WithCancellation(token);
            return 0;
        }

        /// <summary>
        /// With fast spin the chest update is not awaited, so the caller continues at once and any
        /// cancellation of that task is not caught here. Otherwise it is awaited, and cancellation
        /// ends quietly.
        /// </summary>
        public async Task UpdateChestProgression(CancellationToken token)
        {
            try
            {
                if (_fastSpinConditionProvider.IsFastSpinEnabled())
                {
                    UpdateChestsAsync(token).WithCancellation(token);
                }
                else
                {
                    await UpdateChestsAsync(token).WithCancellation(token);
                }
            }
            catch (OperationCanceledException ex)
            {
            }
        }

        /// <summary>
        /// Advances the chests named by the coin toss, using the bowl totals in the spin response.
        /// With no coin toss result nothing plays and both progress values stay as they are.
        /// </summary>
        private async Task UpdateChestsAsync(CancellationToken token)
        {
            var coinToss = _maasSpinResponseProvider.Current.CoinToss?.CoinTossResult;
            var leftChestStatus = _maasSpinResponseProvider.Current.Progressions?.Update?.LeftBowl;
            var rightChestStatus = _maasSpinResponseProvider.Current.Progressions?.Update?.RightBowl;

            if (!coinToss.HasValue) return;

            if (coinToss == Slot361CoinTossEnum.Left)
            {
                // The throw follows the given token, while the coin and chest steps use the
                // current stage token, so ending the stage cancels them even when token is not
                // cancelled.
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("left", _stageToken), _stageToken)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
                _leftProgress = await UpdateChestAnimAsync(leftChestStatus, _leftChest.Value, _leftProgress, _stageToken);
                token.ThrowIfCancellationRequested();
            }

            if (coinToss == Slot361CoinTossEnum.Right)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("right", _stageToken), _stageToken)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
                _rightProgress = await UpdateChestAnimAsync(rightChestStatus, _rightChest.Value, _rightProgress, _stageToken);
                token.ThrowIfCancellationRequested();
            }

            // Both series run in parallel with the throw. The right coin starts after
            // DelayAction(500f), and each series updates only its own chest's progress.
            if (coinToss == Slot361CoinTossEnum.LeftRight)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("left", _stageToken), _stageToken),
                        new LazyTaskAction(async t => _leftProgress = await UpdateChestAnimAsync(leftChestStatus, _leftChest.Value, _leftProgress, _stageToken), _stageToken)
                    ),
                    new SeriesAction(
                        new DelayAction(500f),
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("right", _stageToken), _stageToken),
                        new LazyTaskAction(async t => _rightProgress = await UpdateChestAnimAsync(rightChestStatus, _rightChest.Value, _rightProgress, _stageToken), _stageToken)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
            }

            if (coinToss == Slot361CoinTossEnum.RightLeft)
            {
                await _framePulse.StartActionAsync(new ParallelInterval(
                    new LazyTaskAction(t => _frameComponent.PlayThrowAnimationAsync(token), token),
                    new SeriesAction(
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("right", _stageToken), _stageToken),
                        new LazyTaskAction(async t => _rightProgress = await UpdateChestAnimAsync(rightChestStatus, _rightChest.Value, _rightProgress, _stageToken), _stageToken)
                    ),
                    new SeriesAction(
                        new DelayAction(500f),
                        new LazyTaskAction(t => _coinsComponent.PlayCoinAnimationAsync("left", token), token),
                        new LazyTaskAction(async t => _leftProgress = await UpdateChestAnimAsync(leftChestStatus, _leftChest.Value, _leftProgress, _stageToken), _stageToken)
                    )
                ), token);
                token.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Returns the chest's stage after this coin. Example: a chest at stage 2 with checkpoints
        /// {a, b, c} and a bowl total equal to b gets new index 3, so chest_2_next plays and the
        /// chest is then posted to chest_3 without waiting. A total matching no checkpoint keeps
        /// stage 2 and plays chest_2_hit.
        /// </summary>
        private async Task<int> UpdateChestAnimAsync(Slot361UpdateChestDto info, ControlNode chest, int currentProgress, CancellationToken token)
        {
            var newIndex = GetProgressionIndex(info, currentProgress);
            if (newIndex != currentProgress)
            {
                await PlayUpdateChestAnim(chest, currentProgress, token).WithCancellation(token);
                chest.PostStateMachineEvent($"chest_{newIndex}");
                currentProgress = newIndex;
            }
            else
            {
                await PlayHitChestAnimAsync(chest, currentProgress, token).WithCancellation(token);
            }
            return currentProgress;
        }

        /// <summary>
        /// Maps a bowl total to a stage: the checkpoint at position i means stage i + 2, because
        /// stage 1 is the state before any checkpoint. The match is exact double equality, and a
        /// total that hits no checkpoint (index -1) leaves the stage unchanged.
        /// </summary>
        private int GetProgressionIndex(Slot361UpdateChestDto info, int currentProgress)
        {
            var checkIndex = _chestCheckpoints.FirstIndexOf(x => x == info.Total);
            if (checkIndex == -1) return currentProgress;
            return checkIndex + 2;
        }

        private Task PlayHitChestAnimAsync(ControlNode chest, int progress, CancellationToken token)
        {
            // Names the animation from the current stage, e.g. progress 3 posts chest_3_hit, and
            // returns the task from PostStateMachineEventAsync bound to the token.
            return chest.PostStateMachineEventAsync($"chest_{progress}_hit", token).WithCancellation(token);
        }

        private Task PlayUpdateChestAnim(ControlNode chest, int progress, CancellationToken token)
        {
            return chest.PostStateMachineEventAsync($"chest_{progress}_next", token).WithCancellation(token);
        }

        /// <summary>
        /// Only chests left at 0 by TriggerChestsAsync are moved to chest_1 and set to stage 1; a
        /// chest at any other stage is untouched. Each progress field is set only after its
        /// animation call completes, so a cancellation leaves that chest at 0.
        /// </summary>
        public async Task ResetChestsAsync(CancellationToken token)
        {
            if (_leftProgress == 0)
            {
                await _leftChest.Value.PostStateMachineEventAsync("chest_1", token).WithCancellation(token);
                _leftProgress = 1;
            }
            if (_rightProgress == 0)
            {
                await _rightChest.Value.PostStateMachineEventAsync("chest_1", token).WithCancellation(token);
                _rightProgress = 1;
            }
        }

        /// <summary>
        /// Posts the stage's resting state directly, e.g. index 2 posts chest_2; used at start to
        /// show the restored progress.
        /// </summary>
        private Task PlayChestIdleAnimation(ControlNode chest, int index, CancellationToken token)
        {
            return chest.PostStateMachineEventAsync($"chest_{index}", token).WithCancellation(token);
        }

        /// <summary>
        /// After a 100 ms pause the unfold event is posted. The method then waits for the Done
        /// event of the chest's chest_6 action, whichever stage unfolded, and the second delegate
        /// removes the handler again.
        /// </summary>
        private async Task PlayChestTriggerAnimAsync(ControlNode chest, int index, CancellationToken token)
        {
            await Task.Delay(100).WithCancellation(token);
            chest.PostStateMachineEvent($"chest_{index}_unfold");
            await TaskUtils.FromEvent(
                e => { chest.Actions["chest_6"].Done += new Action(e); },
                e => { chest.Actions["chest_6"].Done -= new Action(e); },
                token);
        }

        /// <summary>
        /// Reads both bowls from the start-game response, sets the checkpoints and both progress
        /// values, then posts each chest's idle state in turn. A cancelled stage stops the idle
        /// posts, but the fields are already set by then.
        /// </summary>
        private async void SetChestProgression()
        {
            var leftChest = _maasStartGameResponseProvider.Current.Progression.State.LeftBowl;
            var rightChest = _maasStartGameResponseProvider.Current.Progression.State.RightBowl;

            _chestCheckpoints = leftChest.CheckPoints;
            _leftProgress = RecoverProgressId(leftChest.UserCheckPoints);
            _rightProgress = RecoverProgressId(rightChest.UserCheckPoints);

            try
            {
                await PlayChestIdleAnimation(_leftChest.Value, _leftProgress, _stageToken);
                await PlayChestIdleAnimation(_rightChest.Value, _rightProgress, _stageToken);
            }
            catch (OperationCanceledException ex)
            {
            }
        }

        /// <summary>
        /// Each reached checkpoint adds one stage to base stage 1: none gives 1 and two give 3.
        /// This matches GetProgressionIndex, where checkpoint index 1 maps to stage 3.
        /// </summary>
        private int RecoverProgressId(double[] userCheckpoints) => userCheckpoints.Length + 1;
    }
}
