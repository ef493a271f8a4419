/*
 * Runs a cloning sequence around slot column 2 after a spin that has win lines. The sequence shows
 * the line wins, requests a respin, then throws a fly object from the column-2 icon to each
 * cloning cell and swaps the icon drawn there. Run builds this as one SequenceInterval that ends
 * in _currentAnimation, a WaitAction whose Beginning handler drives the async loop over
 * _cloningPositions. RespinRequest and UpdateCloningPositions fill that list by comparing the
 * respin view reels with the current stop response. Entering the RespinRecovery state replays the
 * same animation from _utils.RecoveryReSpin. Load must precede Initialize, which resolves the
 * nodes, durations and entity indices used later, and a shared cancellation token ends every step
 * early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using static TelmeRia.Core.BaseGame.ActionPlans;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Common.Events;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.Praise;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Slot;
using TelmeRia.Core;

namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83IconsCloningComponent : SlotComponent, IRunnerComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IGameService _gameService;
        private readonly ITouchAreaProvider _touchAreaProvider;
        /// <summary>
        /// Each tuple is (column, row, icon index): Item1 and Item2 locate the target entity
        /// through GetStopedEntity, and Item3 is the drawable index it finally shows.
        /// </summary>
        private List<Tuple<int, int, int>> _cloningPositions = new List<Tuple<int, int, int>>();

        /// <summary>
        /// Filled in with GetFlyItemIndex's result; an icon index with no listed fly item gives
        /// "fly_0".
        /// </summary>
        private const string FlyPattern = "fly_{0}";
        private const string BoomPattern = "boom_{0}";
        private BaseReelsGame _reelsGame;
        private Slot83RespinRequestor _respinRequestor;
        private Slot83Utils _utils;
        private WaitAction _currentAnimation;
        private GameEnvironment _gameEnvironment;
        private ReelsEngine.IIconModel _iconModel;
        private TelmeRia.Core.ReelEngine _reelEngine;
        private readonly IGameSession _gameSession;

        /// <summary>
        /// Entity positions are relative to icons_holder, so this offset is added to turn them into
        /// scene coordinates for the fly and boom nodes.
        /// </summary>
        private Vector2D _iconsOffset;
        /// <summary>
        /// Half the slot_start rect; for a 200x180 rect this is (100, 90), which moves a cell's
        /// corner position to its centre.
        /// </summary>
        private Vector2D _iconsCenterOffset;
        /// <summary>
        /// Position of drop_man_placeholder inside icon 15, so the fly object starts from that
        /// point on the column-2 icon.
        /// </summary>
        private Vector2D _manOffset;
        private ContainerNode _slotScene;
        private ContainerNode _sounds;
        private ControlNode _flyItem;
        private ControlNode _boomObject;
        private ControlNode _glowBg;
        private Index _positionIndex;
        private Index _drawIdx;
        /// <summary>
        /// Durations are read once in Initialize from the icon actions and pace the awaits in the
        /// cloning loop.
        /// </summary>
        private int _cloningAnimIconDuration;
        private int _drop0Duration;
        private int _drop1Duration;
        private int _finalManDuration;
        private ControlNode _bgSound;
        private ControlNode _throwIconSound;
        private ControlNode _transferIconSound;
        private ControlNode _fsBgSound;

        private CancellationTokenSource _cancellationTokenSource;
        private Slot83ActionPlanBuilder _actionPlanBuilder;
        private ActionActivator _actionActivator;

        /// <summary>
        /// Null after a failed respin request; the animation then plays its visuals but skips the
        /// win and balance updates.
        /// </summary>
        public SpinResponse Respin { get; private set; }
        /// <summary>
        /// Exposed so the recovery plan can chain the same WaitAction that Run places last in its
        /// sequence.
        /// </summary>
        public AbstractIntervalAction Animation => _currentAnimation;

        public Slot83IconsCloningComponent(IGameStateMachine<SpinResponse> stateMachine, IGameService gameService,
            ITouchAreaProvider touchAreaProvider, IGameSession gameSession)
        {
            _stateMachine = stateMachine;
            _gameService = gameService;
            _touchAreaProvider = touchAreaProvider;
            _gameSession = gameSession;
        }

        public override void Load(LoadContext context)
        {
            _sounds = context.SoundsScene;
            _slotScene = context.Scene;
            _gameEnvironment = context.GameEnvironment;
            _reelsGame = context.ReelsGame;
            _cancellationTokenSource = context.CancellationTokenSource;
            // The requestor shares this component's cancellation token source, so cancelling it
            // also stops pending respin requests.
            _respinRequestor = new Slot83RespinRequestor(context.SlotRequestFacade, _gameService, context.GameInfo,
                _gameEnvironment.ResponseConverter, _cancellationTokenSource);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Recovery entry replays the cloning animation; Unsubscribe removes the handler before
            // calling base.
            _stateMachine.GetResponseState(Slot83StateMachineStates.RespinRecovery).Entered += RespinRecoveryOnParamedEntered;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetResponseState(Slot83StateMachineStates.RespinRecovery).Entered -= RespinRecoveryOnParamedEntered;
            base.Unsubscribe();
        }

        public override void Initialize()
        {
            // Depends on fields set in Load; calling Initialize first would dereference null
            // fields.
            _respinRequestor.Initialize(MachineEnvironment.BetManager);
            _utils = Slot83Utils.Create();
            _currentAnimation = new WaitAction();
            // The whole cloning sequence starts from this handler whenever the WaitAction begins
            // inside a running sequence.
            _currentAnimation.Beginning += CurrentAnimationOnBeginning;

            _iconModel = _gameEnvironment.IconModel;
            _reelEngine = _reelsGame.ReelEngine;
            var manIcon = _iconModel.Icon(15) as ControlNode;
            _manOffset = manIcon.BfSearch<ControlNode>("drop_man_placeholder").TransformModel.Position;
            // Duration of the second drop phase, played below as "drop_2" while the fly object is
            // in the air.
            _drop0Duration = (int)((AbstractIntervalAction)manIcon.Actions["drop_0"]).DurationInMilliseconds;
            _drop1Duration = (int)((AbstractIntervalAction)manIcon.Actions["drop_2"]).DurationInMilliseconds;
            _finalManDuration = (int)((AbstractIntervalAction)manIcon.Actions["final_anim"]).DurationInMilliseconds;

            var icon06 = _iconModel.Icon(3) as ControlNode;
            // Length of icon 3's unnamed action, which StartCloningAnimation plays and waits out
            // before the throws begin.
            _cloningAnimIconDuration = (int)(icon06.Actions[string.Empty] as AbstractIntervalAction).DurationInMilliseconds;

            var iconsHolder = _slotScene.BfSearch<ControlNode>("icons_holder");
            _iconsOffset = iconsHolder.TransformModel.Position;
            _flyItem = _slotScene.BfSearch<ControlNode>("fly_object");
            _boomObject = _slotScene.BfSearch<ControlNode>("final_boom");
            var rect = iconsHolder.BfSearch<ControlNode>("slot_start").BoundingRect;
            _iconsCenterOffset = new Vector2D(rect.Width * 0.5f, rect.Height * 0.5f);
            _glowBg = _slotScene.BfSearch<ControlNode>("glow_bg");

            // Component indices used to read entity positions and to switch the icon an entity
            // draws.
            _positionIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
            _drawIdx = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            _bgSound = _sounds.BfSearch<ControlNode>("mgsh_bg_sound");
            _throwIconSound = _sounds.BfSearch<ControlNode>("throw_icon_sound");
            _transferIconSound = _sounds.BfSearch<ControlNode>("icon_transf");
            _fsBgSound = _sounds.BfSearch<ControlNode>("fs_sound");

            _actionPlanBuilder = _gameEnvironment.GetActionPlanBuilder<Slot83ActionPlanBuilder>();
            // One activator driven by the frame pulse runs both the Run plan and the recovery
            // plan.
            _actionActivator = new ActionActivator(_slotScene.Game.FramePulse);
        }

        private void PlaySound(ControlNode sceneObject)
        {
            // Posting "default" first resets the node, so "on" re-enters the playing state even
            // when it was already on.
            sceneObject.PostStateMachineEvent("default");
            sceneObject.PostStateMachineEvent("on");
        }

        private void StopSound(ControlNode sceneObject)
        {
            sceneObject.PostStateMachineEvent("default");
        }

        /// <summary>
        /// async void, so only the two cancellation exceptions below are handled; a cancelled or
        /// early return leaves Skip false and the touch area disabled.
        /// </summary>
        private async void CurrentAnimationOnBeginning()
        {
            try
            {
                if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                _currentAnimation.Skip = false;
                PlaySound(_bgSound);
                EnableCheatArea(false);
                
                // Free-spin music is paused only if it is playing now, and it is restarted at the
                // end only in that case.
                var isStoppedFsBgSound = false;
                if (_fsBgSound.GetActiveStateId() == "on")
                {
                    isStoppedFsBgSound = true;
                    _fsBgSound.PostStateMachineEvent("default");
                }
                
                // Remove win on counter
                MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(0, 0));

                // The column-2 entity holding icon 15 or 3; without it nothing animates.
                var entity = _reelEngine.GetStopedEntity(2, GetRowIndex());
                if (entity == null) return;

                await StartCloningAnimation();

                if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                // StartCloningAnimation drew icon 3 here; switching to 15 exposes the drop and
                // final animations used below.
                entity.Set(_drawIdx, 15);

                var manPosition = entity.Get<Vector2D>(_positionIndex);

                // One throw per cloning position, played strictly one after another.
                for (int i = 0; i < _cloningPositions.Count; i++)
                {
                    var iconInfo = _cloningPositions[i];

                    SetPosition(_flyItem, manPosition);

                    //start anim drop_0
                    _reelEngine.StopAnimation(entity, "static_anim");
                    _reelEngine.StartAnimation(entity, "drop_0", null);
                    var clonedEntity = _reelEngine.GetStopedEntity(iconInfo.Item1, iconInfo.Item2);
                    if (clonedEntity == null || _cancellationTokenSource.Token.IsCancellationRequested) return;

                    // Target is the cell centre in scene space; entity (300, 120) with offsets
                    // (50, 40) and (100, 90) gives (450, 250).
                    var endPosition = clonedEntity.Get<Vector2D>(_positionIndex) + _iconsOffset + _iconsCenterOffset;
                    var startPosition = _flyItem.TransformModel.Position;
                    // Bezier control point sits halfway across at y = 0; from x 200 to x 450 it is
                    // (325, 0), so the path arcs toward the top.
                    var middlePosition = new Vector2D((startPosition.X + endPosition.X) * 0.5f, 0f);

                    await GameTimer.Wait(_drop0Duration, cancellationToken: _cancellationTokenSource.Token);
                    if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                    // The drop_2 timer is started before the flight so both run concurrently; it
                    // is awaited only after the flight ends.
                    var manAnimation = GameTimer.Wait(_drop1Duration, cancellationToken: _cancellationTokenSource.Token);
                    _reelEngine.StopAnimation(entity, "drop_0");
                    //start anim drop_2
                    _reelEngine.StartAnimation(entity, "drop_2", null);

                    //start fly path anim
                    PlaySound(_throwIconSound);
                    // The chosen fly state's action length becomes the flight duration.
                    var animationDuration = SetFlyItemSkin(iconInfo.Item1, iconInfo.Item3);
                    await _flyItem.QuadraticBezierMoveAsync(animationDuration, startPosition, middlePosition, endPosition);
                    if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                    // The target cell is blanked with -1 while the boom plays, then given the
                    // cloned icon once the boom finishes.
                    clonedEntity.Set(_drawIdx, -1);
                    _flyItem.PostStateMachineEvent("default");

                    // The boom runs unawaited while the man returns to static_anim, then is
                    // awaited before the icon is revealed.
                    var boomAnimationTask = BoomAnimation(endPosition, iconInfo.Item3);

                    await manAnimation;

                    if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                    //start static_anim for man
                    _reelEngine.StopAnimation(entity, "drop_2");
                    _reelEngine.StartAnimation(entity, "static_anim", null);

                    await boomAnimationTask;
                    if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                    clonedEntity.Set(_drawIdx, iconInfo.Item3);
                }

                if (_cancellationTokenSource.Token.IsCancellationRequested) return;
                _reelEngine.StopAnimation(entity, "static_anim");
                _reelEngine.StartAnimation(entity, "final_anim", null);
                // This wait takes no token; cancellation is checked only after it ends.
                await GameTimer.Wait(_finalManDuration);

                if (_cancellationTokenSource.Token.IsCancellationRequested) return;
                _reelEngine.StopAnimation(entity, "final_anim");
                // Emptied so the next spin or recovery starts from a fresh list.
                _cloningPositions.Clear();

                await PlayApplauseAnimation();
                if (_cancellationTokenSource.Token.IsCancellationRequested) return;

                // Column-2 entity goes back to drawing icon 3 once the praise finishes.
                entity.Set(_drawIdx, 3);

                EnableCheatArea(true);
                StopSound(_bgSound);
                
                if (isStoppedFsBgSound)
                {
                    _fsBgSound.PostStateMachineEvent("on");
                }

                _currentAnimation.Skip = true;
                if (Respin == null) return;
                
                // Outside recovery, Run lowered the displayed balance by this win before the
                // animation, so adding it back here shows the final balance.
                if (_utils.RecoveryReSpin == null)
                {
                    UserStatusEventModel.Aggregator.SendMessageAsync(new UserStatusMessage(_gameSession.ServerBalance.Balance + Respin.WinAmount));
                }
                
                // The respin win is copied into the stop response and the counter, then the stored
                // recovery respin is cleared.
                _stateMachine.GetStop().CurrentResponse.WinAmount = Respin.WinAmount;
                MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(Respin.WinAmount, 0));
                _utils.ResetRecoveryReSpin();
            }
            catch (TaskCanceledException) {}
            catch (OperationCanceledException) {}
        }

        private Task PlayApplauseAnimation()
        {
            // The returned task is the one carried by the praise event, so this awaits whatever
            // completes it.
            var data = new PraiseEvents.ShowPraiseEvent();
            MachineEnvironment.EventAggregator.SendMessageAsync(data);
            return data.Task;
        }

        private async Task StartCloningAnimation()
        {
            // Looks up the same column-2 entity as the caller, from the current stop response.
            var entity = _reelEngine.GetStopedEntity(2, GetRowIndex());
            if (entity == null) return;

            entity.Set(_drawIdx, 3);
            _reelEngine.StartAnimation(entity, string.Empty, null);
            _glowBg.PostStateMachineEvent("show");

            // Glow and icon animation last exactly icon 3's unnamed action length.
            await GameTimer.Wait(_cloningAnimIconDuration);
            if (_cancellationTokenSource.Token.IsCancellationRequested) return;

            _reelEngine.StopAnimation(entity, string.Empty);
            _glowBg.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Returns the first row of column 2 holding icon 15 or 3; column [7, 3, 9] gives 1, and a
        /// column with neither gives 0.
        /// </summary>
        private int GetRowIndex()
        {
            var index = 0;
            var column = _stateMachine.GetStop().CurrentResponse.ViewReels[2];
            for (int i = 0, len = column.Count; i < len; i++)
            {
                if (column[i] == 15 || column[i] == 3)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// A null response clears IsRunCloning; a response that needs no cloning leaves
        /// _cloningPositions as it was, which Run has already cleared.
        /// </summary>
        public async Task RespinRequest()
        {
            var response = await _respinRequestor.DoRespinRequest();
            Respin = response;
            if (response == null)
            {
                _utils.IsRunCloning = false;
            }
            else if (Slot83Utils.IsNeedRunCloning(response))
            {
                UpdateCloningPositions(response);
            }
        }

        public void UpdateCloningPositions(SpinResponse response = null)
        {
            // With no argument the stored recovery respin is used, and its ViewReels are read, so
            // one of the two must be non-null.
            Respin = response ?? _utils.RecoveryReSpin;
            _cloningPositions = _respinRequestor.GetCloningPotitions(Respin.ViewReels,
                _stateMachine.GetStop().CurrentResponse.ViewReels);
        }

        private void SetPosition(ControlNode item, Vector2D position)
        {
            // Scene position of the man placeholder: entity position plus holder offset plus
            // placeholder offset.
            item.TransformModel.Position = (position + _iconsOffset + _manOffset);
        }

        private Task BoomAnimation(Vector2D position, int index)
        {
            PlaySound(_transferIconSound);
            _boomObject.TransformModel.Position = position;
            var flyItemIndex = GetFlyItemIndex(index);
            var boomAnimState = string.Format(BoomPattern, flyItemIndex);
            _boomObject.PostStateMachineEvent("default");
            // Waits only 70% of the boom state; a 1000 ms state resumes after 700 ms, before the
            // boom visibly ends.
            var duration = (int)(_boomObject.GetStateActionDuration(boomAnimState) * 0.7f);
            _boomObject.PostStateMachineEvent(boomAnimState);
            return GameTimer.Wait(duration);
        }

        private int SetFlyItemSkin(int columnIndex, int iconIndex)
        {
            var flyItemIndex = GetFlyItemIndex(iconIndex);
            var flyAnimState = string.Format(FlyPattern, flyItemIndex);
            // Columns right of column 2 get the "_flip" variant when a specific fly item exists,
            // so column 4 with icon 4 gives "fly_5_flip" if 5 is listed.
            if (columnIndex > 2 && flyItemIndex > 0)
            {
                flyAnimState += "_flip";
            }

            // Duration is read before the state is posted; posting "default" first restarts the
            // flight state.
            var duration = (int)_flyItem.GetStateActionDuration(flyAnimState);
            _flyItem.PostStateMachineEvent("default");
            _flyItem.PostStateMachineEvent(flyAnimState);
            return duration;
        }

        private static int GetFlyItemIndex(int iconIndex)
        {
            // Icon indices map to fly items shifted by one; indices outside FLY_ITEM_INDEXES fall
            // back to 0.
            var flyIndex = iconIndex + 1;
            if (!Slot83Constants.FLY_ITEM_INDEXES.Contains(flyIndex))
            {
                flyIndex = 0;
            }

            return flyIndex;
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Runs only while cloning is armed, and disarms itself when the stop has no win lines.
            if (!_utils.IsRunCloning) return;

            var response = _stateMachine.GetStop().CurrentResponse;
            if (response?.WinLines != null && response.WinLines.Count > 0)
            {
                // The extra reference holds the runner until the plan's Done releases it.
                awaiter.AddRef();
                MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.PopupIsOpened());
                EnableCheatArea(false);
                // Cleared so an unneeded or failed respin leaves nothing to throw.
                _cloningPositions.Clear();

                var node = _actionPlanBuilder.BuildCustomLinesAnimation(response.WinLines, response.ViewReels);
                var actions = new List<AbstractIntervalAction>
                {
                    new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>(), true),
                    _utils.TwinkAction,
                    node,
                    Line.ClearLines(_gameEnvironment.LineRenderObject),
                    new FuncIntervalAction(async () =>
                    {
                        if (_cancellationTokenSource.Token.IsCancellationRequested) return;
                        await RespinRequest();
                        if (_cancellationTokenSource.Token.IsCancellationRequested || Respin == null) return;
                        // Displayed balance drops by the respin win until the animation adds it
                        // back.
                        UserStatusEventModel.Aggregator.SendMessageAsync(new UserStatusMessage(_gameSession.ServerBalance.Balance - Respin.WinAmount));
                        if (_cloningPositions.Count > 0)
                        {
                            // A cloning respin uses up one free spin, and on the last one its win
                            // is added to the free-spin total; Count 1 becomes 0 and the win is
                            // added.
                            if (response.FreeSpins.Count > 0) response.FreeSpins.Count--;
                            if (response.FreeSpins.Count == 0) response.FreeSpinsAmount += Respin.WinAmount;
                        }
                    }, true),
                    _currentAnimation
                };

                // The popup is not closed here on the last free spin, a bonus or scatter, or the
                // first free spin.
                if (!(response.FreeSpins.Count == 1 || response.IsBonus || response.IsScatter
                      || response.FreeSpins.IsBegin))
                {
                    actions.Add(new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>(), true));
                }

                var plan = new SequenceInterval(actions);
                plan.Done += awaiter.Release;
                _actionActivator.Action = plan;
                _actionActivator.Start();
            }
            else
            {
                _utils.IsRunCloning = false;
            }
        }

        private void RespinRecoveryOnParamedEntered()
        {
            MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>();
            // Takes positions from the stored recovery respin, whose win lines are animated below.
            UpdateCloningPositions();
            
            var actions = new List<AbstractIntervalAction>
            {
                Animation,
                new FuncIntervalAction(() => MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>(), true)
            };
            
            // Without free spins, the state machine resumes and the respin win lines become the
            // action of the RespinRecovery-to-Idle transition.
            if (_stateMachine.GetInitGame().CurrentResponse.TotalFreeSpins == 0)
            {
                actions.Add(new FuncIntervalAction(() => _stateMachine.Resume(), true));
                
                var reSpinWin = _actionPlanBuilder.BuildRegularLineAnimation(Respin.WinLines, Respin.ViewReels, _reelsGame.GameConfig.RegularSpinConfig,
                    _gameEnvironment.RegularSpinSoundModel);
                
                StartRestoreActions(actions);
                
                _stateMachine.GetTransition<TelmeRia.Slot.Slot.Slot83.Respin.Transitions.Slot83RespinRecoveryToEndFreeSpins<SpinResponse>>("RespinRecovery", "Idle")
                    .TransitionAction = reSpinWin;
                return;
            }
            
            // With free spins, the line wins play inside this plan before the state machine
            // resumes.
            actions.Add(_actionPlanBuilder.BuildCustomLinesAnimation(Respin.WinLines, Respin.ViewReels));
            actions.Add(Line.ClearLines(_gameEnvironment.LineRenderObject));
            actions.Add(new FuncIntervalAction(() => _stateMachine.Resume(), true));

            StartRestoreActions(actions);
        }

        private void StartRestoreActions(List<AbstractIntervalAction> actions)
        {
            // Replaces the activator's current action with the recovery plan and starts it.
            var restoreAction = new SequenceInterval(actions);
            _actionActivator.Action = restoreAction;
            _actionActivator.Start();
        }

        private void EnableCheatArea(bool enable)
        {
            // Disabled and Active are always set as opposites, so the touch area is either fully
            // on or fully off.
            _touchAreaProvider.TouchArea.Disabled = !enable;
            _touchAreaProvider.TouchArea.Active = enable;
        }
    }
}
