/*
 * Drives a per-reel bonus panel and the feature animations tied to each spin. On each spin
 * response it picks a target state for every reel. That is a random filler state, or a forced
 * wheel, free-spins or prize state on the column where a matching icon landed. SetPanelState then
 * swaps only the reels whose state changed. Reel stops and the random event multiplier start timed
 * sequences on one shared ActionActivator, whose Done handler releases the awaiter handed in
 * through Run. The feature flag and the animation states are reset when the next request begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot184;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>
    /// Acts as a runner component: the spin flow calls Run and is held until the current activator
    /// sequence reports Done.
    /// </summary>
    internal class Slot184ReelAnimComponent : SlotComponent, IRunnerComponent
    {
        #region names of nodes, animations, states in scene file 

        private const string WheelId = "wheel";
        private const string Prize0Id = "prize_0";
        private const string Prize1Id = "prize_1";
        private const string AppearStateId = "appearance";
        private const string DisappearStateId = "disappearance";
        private const string PanelId = "reel_panel";
        private const string ReelAnimId = "reel_anim";
        private const string ReelAnimHolderPatternId = "reel_{0}_anim_holder";
        private const string FrameAnimPatternId = "frame_anim_{0}";
        private const string ParticlesAnimStartId = "particle_effect_anim_start";
        private const string ParticlesStartHolderId = "particle_holder_start";
        private const string ParticlesAnimReelPatternId = "particle_effect_anim_reel_{0}";
        private const string ParticlesHolderPatternId = "particle_holder_reel_{0}";
        private const string MultipliersParticlesPatternId = "multiplayers_particle_{0}";
        private const string ScatterWinSoundId = "scatter_win_sound";

        #endregion
        /// <summary>
        /// Reel index compared in OnReelStopped to decide when the last reel has stopped.
        /// </summary>
        private const int LastReel = 4;
        /// <summary>
        /// Timings in milliseconds, passed to EmptyIntervalAction and DurationInMilliseconds below.
        /// </summary>
        private const int OneSecondDelay = 1000;
        private const int FlyingBallFlyDuration = 700;
        private const int BeforeFlyBallAnimationDelay = 2000;

        private readonly Slot184Config _config;
        /// <summary>
        /// Maps a landed icon id to the panel state forced on its column when the feature triggers;
        /// the search in OnResponseGet ignores icons missing from this map.
        /// </summary>
        private readonly Dictionary<int, ItemStates> _prizesTypes = new Dictionary<int, ItemStates>
        {
            {39,ItemStates.Wheel},{42,ItemStates.Prize},{43,ItemStates.Prize},{44,ItemStates.Prize},
            {45,ItemStates.Prize},{46,ItemStates.Prize},{47,ItemStates.Prize},{1,ItemStates.FreeSpins},
            {40, ItemStates.FreeSpins}
        };
        /// <summary>
        /// Vertical scale of the reel animation, indexed by the row of the feature icon: row 0
        /// gives 0.5 and row 2 gives 1.5.
        /// </summary>
        private readonly float[] _reelAnimScales = {0.5f, 1f, 1.5f};
        
        /// <summary>
        /// One sequencer for every timed action here; each new sequence stops the running one
        /// first, and completion releases _awaiter.
        /// </summary>
        private ActionActivator _activator;
        /// <summary>
        /// Set by Run; released and cleared when an activator sequence finishes.
        /// </summary>
        private Awaiter<bool> _awaiter;

        private AnimItem[] _reelItems;
        private AbstractNode _reelPanel;
        private ControlNode _reelAnim;

        private AbstractNode _flyingBallStartPosition;
        private ControlNode _flyingBallStartAnimation;
        private ControlNode _scatterWinSound;

        /// <summary>
        /// Target states from the latest response, reused by the delayed multiplier pass to redraw
        /// the prize reels.
        /// </summary>
        private List<ItemStates> _tempStatesIds;
        private List<ContainerNode> _reelAnimHolders;
        private List<AbstractNode> _particleReelHolderList;
        private List<ControlNode> _flyingBallList;
        private List<ControlNode> _flyingBallExplodeList;
        private List<ControlNode> _frameAnimList;
        /// <summary>
        /// Prize values shown by the first pass of a response, in reel order, so the multiplier
        /// pass can scale them.
        /// </summary>
        private readonly List<long> _tempPrizeList = new List<long>();
        /// <summary>
        /// Reels that received a prize in the latest SetPanelState; the flying balls are aimed at
        /// these.
        /// </summary>
        private readonly List<int> _prizeReelsList = new List<int>();

        /// <summary>
        /// Set when a scatter or prize icon lands, and cleared in OnMakeRequestEntering.
        /// </summary>
        private bool _isFeatureTriggered;
        /// <summary>
        /// Column of the first feature icon found; when this reel stops, the win sequence starts.
        /// </summary>
        private int _featureReel;

        public Slot184ReelAnimComponent(Slot184Config config)
        {
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitializeComponents();
            InitializeReelItems();

            // Sequences advance on the game's frame pulse; OnActiveChanged pauses them.
            _activator = new ActionActivator(MachineEnvironment.Game.FramePulse,null);
        }

        private void InitializeComponents()
        {
            var currentSlotScene = MachineEnvironment.SlotScene;
            _reelPanel = currentSlotScene.FindById<AbstractNode>(PanelId);
            
            _reelAnim = currentSlotScene.FindById<ControlNode>(ReelAnimId);
            // Pattern lookups return one node per reel, and these lists are later indexed by reel
            // number.
            _reelAnimHolders = currentSlotScene.FindAllByPattern<ContainerNode>(ReelAnimHolderPatternId).ToList();
            _frameAnimList = currentSlotScene.FindAllByPattern<ControlNode>(FrameAnimPatternId).ToList();

            _flyingBallStartAnimation = currentSlotScene.FindById<ControlNode>(ParticlesAnimStartId);
            _flyingBallStartPosition = currentSlotScene.FindById<AbstractNode>(ParticlesStartHolderId);
            
            _flyingBallExplodeList = currentSlotScene.FindAllByPattern<ControlNode>(ParticlesAnimReelPatternId).ToList();
            _particleReelHolderList = currentSlotScene.FindAllByPattern<AbstractNode>(ParticlesHolderPatternId).ToList();
            _flyingBallList = currentSlotScene.FindAllByPattern<ControlNode>(MultipliersParticlesPatternId).ToList();

            _scatterWinSound = currentSlotScene.FindById<ControlNode>(ScatterWinSoundId);
        }

        private void InitializeReelItems()
        {
            var reelCount = MachineEnvironment.SlotParams.ReelCount;
            _reelItems = new AnimItem[reelCount];
            for(var i =0; i<reelCount; i++)
            {
                // Each reel node holds one node per state. The two prize nodes let a new value
                // appear while the old one plays its disappearance.
                var reel = _reelPanel.FindById<AbstractNode>($"reel_{i}");
                _reelItems[i] = new AnimItem
                {
                    CurrentState = ItemStates.Default,
                    FreeSpins = reel.FindById<ControlNode>("fs"),
                    Prize0 = reel.FindById<ControlNode>(Prize0Id),
                    PrizeText0 = reel.FindById<AbstractNode>(Prize0Id).FindByType<BitmapTextNode>(),
                    Prize1 = reel.FindById<ControlNode>(Prize1Id),
                    PrizeText1 = reel.FindById<AbstractNode>(Prize1Id).FindByType<BitmapTextNode>(),
                    Wheel = reel.FindById<ControlNode>(WheelId)
                };
            }
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // InitGame draws the first panel, MakeRequest's parameters carry the response, and
            // Entering resets the feature before the next request.
            GameStateMachine.InitGame.ParamedEntered += OnGameStart;
            GameStateMachine.MakeRequest.ParamedEntered += OnResponseGet;
            GameStateMachine.MakeRequest.Entering += OnMakeRequestEntering;
            MachineEnvironment.ReelEngine.ReelStoped += OnReelStopped;

            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            MachineEnvironment.ReelEngine.ReelStoped -= OnReelStopped;

            // Only the state machine handlers are guarded, since GameStateMachine may already be
            // null at teardown.
            if (GameStateMachine!=null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnGameStart;
                GameStateMachine.MakeRequest.ParamedEntered -= OnResponseGet;
                GameStateMachine.MakeRequest.Entering -= OnMakeRequestEntering;
            }

            base.Unsubscribe();
        }

        private void OnActiveChanged(GameComponent obj)
        {
            // Timed sequences halt while the game scene is inactive.
            _activator.Pause = !obj.Active;
        }

        private void OnMakeRequestEntering()
        {
            // Nothing to clear unless the previous spin triggered the feature.
            if (!_isFeatureTriggered)
                return;

            MachineEnvironment.ReelEngine.StopAllAnimations();
            if (_activator.Action != null)
            {
                _activator.Stop();
            }

            _isFeatureTriggered = false;
            _reelAnim.PostStateMachineEvent("default");
            _frameAnimList.ForEach(i => i.PostStateMachineEvent("default"));
        }

        private void OnGameStart(SpinResponse currentSpinResponse,SpinResponse previousSpinResponse)
        {
            // Detaches itself so the initial random panel is drawn only once.
            GameStateMachine.InitGame.ParamedEntered -= OnGameStart;

            var randomStatesId = GenerateRandomStates();
            SetPanelState(randomStatesId, currentSpinResponse);
        }

        private void OnReelStopped(int reel)
        {
            // With a random event multiplier active and no gong icon visible, the stop of the last
            // reel sends PopupIsClosed.
            if (SpinResult.randomEventMultiplier>0 && reel==LastReel && !IsGongOnReels())
            {
                MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>(new PopupIsClosed());
            }

            // On a multiplier spin, the first reel stop returns all reel frames to default before
            // the flying balls light them again.
            if (SpinResult.randomEventMultiplier>0 && reel==0)
            {
                _frameAnimList.ForEach(i => i.PostStateMachineEvent("default"));
            }

            // Win sequence for the feature column: one second in which the reel animation and
            // scatter sound start, then that reel's frame starts, then one more second.
            if (_isFeatureTriggered && _featureReel == reel)
            {
                if (_activator.Action!=null)
                {
                    _activator.Stop();
                }

                _activator.Action = new SequenceInterval(
                    new EmptyIntervalAction(0),
                    new ParallelInterval(
                        new EmptyIntervalAction(OneSecondDelay),
                        new FuncIntervalAction(()=>_reelAnim.PostStateMachineEvent("anim")),
                        new FuncIntervalAction(()=>_scatterWinSound.PostStateMachineEvent("play"))
                    ),
                    new FuncIntervalAction(()=>_frameAnimList[reel].PostStateMachineEvent("start")),
                    new EmptyIntervalAction(OneSecondDelay)
                    );

                // The handler unhooks itself before releasing, so it runs once for this sequence.
                Action onActionDone = null;
                onActionDone = ()=>
                {
                    _activator.Action.Done -= onActionDone;
                    _awaiter?.Release();
                    _awaiter = null;
                };
                _activator.Action.Done += onActionDone;
                _activator.Start();
            }
        }

        /// <summary>
        /// Assigns a sequence that sends PopupIsOpened, waits for the length of the reel
        /// animation's "anim" state, then sends PopupIsClosed. A later assignment to the activator
        /// replaces it.
        /// </summary>
        private void DisableSpinButton()
        {
            _activator.Action = new SequenceInterval(
            new FuncIntervalAction(()=>MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>(new PopupIsOpened())),
            new EmptyIntervalAction(_reelAnim.GetStateActionDuration("anim")),
            new FuncIntervalAction(()=>MachineEnvironment.EventAggregator.SendMessage<PopupIsClosed>(new PopupIsClosed())));
        }

        private void OnResponseGet(SpinResponse currentSpinResponse,SpinResponse previousSpinResponse)
        {
            if (currentSpinResponse == null) return;

            // Emptied here so SetPanelState can refill it in reel order for this response.
            _tempPrizeList.Clear();
            // Fresh filler states each response; in the feature branch one column is then
            // overwritten.
            _tempStatesIds = GenerateRandomStates();

            if (IsGongOnReels())
            {
                DisableSpinButton();
            }
            // With no scatter and no prize icon, the panel only gets a random refresh.
            if (!SpinResult.scatter && !IsPrizeWin(SpinResult.viewReels))
            {
                SetPanelState(_tempStatesIds, currentSpinResponse);
            }
            else
            {
                _isFeatureTriggered = true;
                var viewReels = SpinResult.viewReels;
                var columnId = 0;
                var lineId = 0;
                var prizeId = 0;

                // Scans the outer then the inner index and stops at the first icon in
                // _prizesTypes. The break leaves the inner loop, and a non-zero prizeId ends the
                // outer one. Example: icon 42 at viewReels[1][3] gives lineId 1 and columnId 3.
                for (var i = 0; i < viewReels.Count && prizeId == 0; i++)
                {
                    for (var j = 0; j < viewReels[i].Count; j++)
                    {
                        if (_prizesTypes.ContainsKey(viewReels[i][j]))
                        {
                            columnId = j;
                            lineId = i;
                            prizeId = viewReels[i][j];
                            break;
                        }
                    }
                }

                // The forced state goes on the inner index of the hit; in the example, column 3
                // becomes Prize.
                _tempStatesIds[columnId] = _prizesTypes[prizeId];

                // Prize icons preload a value computed from their own multiplier, so
                // AppearNewState shows that value instead of a random one.
                if(_config.PrizeMultipliersIcons.ContainsKey(prizeId)) 
                    _reelItems[columnId].Prize = GetPrize(prizeId);

                // For prize icons, the win line with LineIndex 0 is removed from the response
                // before it is used further.
                if (_config.PrizeMultipliersIcons.Keys.Contains(prizeId))
                {
                    Line lineToRemove = currentSpinResponse.WinLines.Find(winLine => winLine.LineIndex == 0);
                    currentSpinResponse.WinLines.Remove(lineToRemove);
                }
                _featureReel = columnId;
                // Moves the reel animation under this column's holder and scales it by row.
                PrepareAnimItems(columnId, lineId);

                SetPanelState(_tempStatesIds, currentSpinResponse);
            }

            // Runs in both branches and returns at once when the response has no random event
            // multiplier.
            PlayRandomEventMultiplierAnimation(currentSpinResponse);
        }

        private bool IsGongOnReels()
        {
            // True when any cell of the visible reels holds an icon from the config's gong set.
            return SpinResult.viewReels.Any(row => row.Any(reel => _config.GongIcons.Contains(reel)));
        }

        private AbstractIntervalAction RunFlyBallAnimation()
        {
            // Start position read once, when the action is built.
            var startPosition = new Vector2D(_flyingBallStartPosition.TransformModel.Position);
            var seriesActions = new List<SeriesAction>();

            seriesActions.Add(new SeriesAction(new FuncIntervalAction(() => 
                _flyingBallStartAnimation.PostStateMachineEvent("anim"))));
            // AddRange enumerates the Select right away, so the balls use the reels listed now,
            // even though the final SetPanelState clears the list. Each series places a ball at
            // the start, shows it and moves it linearly for 700 ms. It then hides the ball, plays
            // that reel's burst and starts its frame.
            seriesActions.AddRange(_prizeReelsList.Select(prizeReel => new SeriesAction(
                new FuncIntervalAction(() =>
                    _flyingBallList[prizeReel].TransformModel.Position = startPosition),
                    new FuncIntervalAction(() => 
                    _flyingBallList[prizeReel].PostStateMachineEvent("show")),
                new MoveToObject(_flyingBallList[prizeReel], _particleReelHolderList[prizeReel])
                {
                    DurationInMilliseconds = FlyingBallFlyDuration
                }.WithInterpolateFunction(Vector2D.LinearInterpolation),
                new FuncIntervalAction(() =>
                    _flyingBallList[prizeReel].PostStateMachineEvent("empty")),
                new FuncIntervalAction(() =>
                    _flyingBallExplodeList[prizeReel].PostStateMachineEvent("anim")),
                new FuncIntervalAction(() =>
                    _frameAnimList[prizeReel].PostStateMachineEvent("start"))
                )));
            // The series run side by side, so all balls fly at once after the start animation.
            return new ParallelInterval(seriesActions);
        }

        private void PlayRandomEventMultiplierAnimation(SpinResponse currentSpinResponse)
        {
            if (currentSpinResponse.RandomEventMultiplier == 0)
                return;
            
            if (_activator.Action != null)
            {
                _activator.Stop();
            }

            // Waits two seconds, flies the balls, then redraws with the multiplier. Only prize
            // reels differ from their target, stored as Prize0/Prize1 against Prize, so only those
            // reels are redrawn.
            _activator.Action = new SequenceInterval(
                new EmptyIntervalAction(BeforeFlyBallAnimationDelay),
                RunFlyBallAnimation(),
                new FuncIntervalAction(() =>
                    SetPanelState(_tempStatesIds, currentSpinResponse, true)));
            
            Action onActionDone = null;
            onActionDone = () =>
            {
                _activator.Action.Done -= onActionDone;
                _awaiter?.Release();
                _awaiter = null;
            };
            _activator.Action.Done += onActionDone;
            _activator.Start();
        }

        private bool IsPrizeWin(List<List<int>> viewReels)
        {
            // True as soon as any visible icon is a key of PrizeMultipliersIcons.
            var keys = _config.PrizeMultipliersIcons.Keys;
            for (var i = 0; i < viewReels.Count; i++)
            {
                for (var j = 0; j < viewReels[i].Count; j++)
                {
                    if (keys.Contains(viewReels[i][j]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private long GetPrize(int iconId = 0)
        {
            // Draws a key between the first and the last key and looks up its multiplier; a
            // non-zero iconId then overrides this with that icon's own multiplier.
            var multiplier =
                _config.PrizeMultipliersIcons[
                    RandomUtils.Next(_config.PrizeMultipliersIcons.First().Key, _config.PrizeMultipliersIcons.Last().Key + 1)];
            var betValue = (long)MachineEnvironment.BetManager.GetBetValue(MachineEnvironment.BetManager.BetId);

            if (iconId!=0)
            {
                multiplier = _config.PrizeMultipliersIcons[iconId];
            }
            
            // Prize is bet × multiplier × lines; for example, bet 2, multiplier 5 and 20 lines
            // give 200.
            return betValue * multiplier * MachineEnvironment.BetManager.LinesCount;
        }

        private List<ItemStates> GenerateRandomStates()
        {
            var statesIds = new List<ItemStates>();

            for (var i = 0; i < _reelItems.Length; i++)
            {
                // One random filler state per reel.
                statesIds.Add((ItemStates)RandomUtils.Next(1, 4));
            }

            return statesIds;
        }

        private void SetPanelState(List<ItemStates> statesIds, SpinResponse currentSpinResponse, bool isRandomEventMultiplier = false)
        {
            // currentPrizeRanIndex counts the reels changed in this pass. In the multiplier pass
            // only prize reels change, so it follows _tempPrizeList's order. Example: prizes on
            // reels 1 and 3 store [p1, p3]; the multiplier pass gives reel 1 id 0 and reel 3 id 1.
            _prizeReelsList.Clear();
            int currentPrizeRanIndex = 0;
            for (var i = 0; i < _reelItems.Length; i++)
            {
                // Reels already in their target state are left untouched.
                if (_reelItems[i].CurrentState != statesIds[i])
                {
                    DisappearCurrentState(_reelItems[i]);
                    AppearNewState(_reelItems[i], statesIds[i], currentSpinResponse, currentPrizeRanIndex, i, isRandomEventMultiplier);
                    currentPrizeRanIndex++;
                }
            }
        }

        private void DisappearCurrentState(AnimItem item)
        {
            // Default, or any state without its own node, has nothing to hide.
            switch (item.CurrentState)
            {
                case ItemStates.FreeSpins:
                    item.FreeSpins.PostStateMachineEvent(DisappearStateId);
                    break;
                case ItemStates.Wheel:
                    item.Wheel.PostStateMachineEvent(DisappearStateId);
                    break;
                case ItemStates.Prize0:
                    item.Prize0.PostStateMachineEvent(DisappearStateId);
                    break;
                case ItemStates.Prize1:
                    item.Prize1.PostStateMachineEvent(DisappearStateId);
                    break;
            }
        }

        private void AppearNewState(AnimItem item, ItemStates state, SpinResponse currentSpinResponse, int id, int reelNumber, bool isRandomEventMultiplier = false)
        {
            // What gets stored. A Prize target becomes Prize0 or Prize1, so a reel never stores
            // Prize and a Prize target always counts as a change.
            var itemState = state;

            switch (state)
            {
                case ItemStates.FreeSpins:
                    item.FreeSpins.PostStateMachineEvent(AppearStateId);
                    break;
                case ItemStates.Wheel:
                    item.Wheel.PostStateMachineEvent(AppearStateId);
                    break;
                case ItemStates.Prize:
                {
                    // The multiplier pass scales the value recorded in the first pass; otherwise
                    // the preloaded value is used, and 0 makes SetPrizeValue draw a random one.
                    item.Prize = isRandomEventMultiplier
                        ? _tempPrizeList[id] * currentSpinResponse.RandomEventMultiplier
                        : item.Prize;
                    _prizeReelsList.Add(reelNumber);

                    // Alternates between the two prize nodes, so the new value appears on the node
                    // that is not currently showing.
                    if (item.CurrentState == ItemStates.Prize0)
                    {
                        SetPrizeValue(item.PrizeText1, item.Prize, isRandomEventMultiplier);
                        item.Prize1.PostStateMachineEvent(AppearStateId);
                        itemState = ItemStates.Prize1;
                    }
                    else
                    {
                        SetPrizeValue(item.PrizeText0, item.Prize, isRandomEventMultiplier);
                        item.Prize0.PostStateMachineEvent(AppearStateId);
                        itemState = ItemStates.Prize0;
                    }
                    // Cleared so a preloaded value never carries over to a later spin.
                    item.Prize = 0;
                    break;
                }
            }

            item.CurrentState = itemState;
        }

        private void SetPrizeValue(IReadOnlyList<BitmapTextNode> textFields, long prize, bool isRandomMultiplier = false)
        {
            // No preset value, so a random prize is drawn.
            if (prize == 0)
            {
                prize = GetPrize();
            }

            // Only the first pass records values; the multiplier pass reads them by index.
            if (!isRandomMultiplier)
            {
                _tempPrizeList.Add(prize);
            }

            // Every text node under the prize node gets the same shortened value.
            textFields.ForEach(i => i.TextRenderer.Text = prize.ToShortenedStringEx());
        }

        private void PrepareAnimItems(int reelId, int lineId)
        {
            // Detached immediately, then added under the new holder, so the single animation node
            // follows each triggered feature column.
            _reelAnim.Parent.RemoveChild(_reelAnim, ComponentRemoveMode.MODE_IMMEDIATE);
            _reelAnimHolders[reelId].AddChild(_reelAnim);
            _reelAnim.TransformModel.ScaleY = _reelAnimScales[lineId];
        }

        public void Run(Awaiter<bool> awaiter)
        {
            // Returns without holding the awaiter when no feature was triggered, or when an action
            // is assigned but not yet started.
            if (!_isFeatureTriggered || (_activator.Action != null && !_activator.Started))
            {
                return;
            }
            _awaiter = awaiter;
            // Holds the spin flow until a sequence's Done handler calls Release.
            _awaiter.AddRef();
        }
    }
}
