/*
 * Animates the Slot184 collection panel: per-stage counters shown as "value/size" text, fill bars,
 * padlocks and a key sequence. Initialize looks up the scene and panel nodes once. InitProgresses
 * rebuilds counters, fills and padlocks for a stage. IncrementProgressesAsync queues, for each
 * collected reel icon, a flying stone and icon swap, an icon animation, a counter bump and, once a
 * counter fills, the padlock and key animation. After that queue plays, a stage change, or a full
 * first counter in super respin, fires a stage-change event, reloads the counters and fires a
 * symbol-upgrade event. _progressiveValueList and _alreadyCompletedItems carry progress between
 * these calls. _spinResult and _isStateChanged must be set before icons are mapped to counters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot184.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using ReelsEngine.Components;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Monosyne.Ext.Actions.Move;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.V3.Ext;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot184.Progressive
{
    internal class Slot184ProgressPanelView : ProgressPanelView
    {
        private const string CompleteStateId = "complete";
        private const string StoneParticleId = "stone_particle";
        private const string KeyStage3Id = "key_stage_3";
        private const string ProgressBarKeyId = "progress_bar_key";
        private const string ProgressIconPatternId = "progress_icon_{0}";
        private const string CollectHolderPatternId = "collect_{0}_holder";
        private const string ProgressBarMaxHolderId = "progress_bar_max_holder";
        private const string MaxFillProgressHolderId = "progress_panel_fill_max_holder";
        
        private readonly Slot184Config _config;
        private readonly List<BitmapTextNode> _progressTextCollectionList = new List<BitmapTextNode>();

        private List<ControlNode> _progressIconsList = new List<ControlNode>();

        /// <summary>
        /// Offset added to an icon's middle position so the flying stone starts slightly right of
        /// and above the icon's centre.
        /// </summary>
        private readonly Vector2D _correctFireBallPosition = new Vector2D(30f, -30f);

        private ReelEngine _reelEngine;
        private SpinResult _spinResult;
        private List<int> _progressiveValueList;
        /// <summary>
        /// Indexed like the counters: entry i is where a stone flies for counter i. In super
        /// respin, entry 0 is replaced by entry 3.
        /// </summary>
        private List<AbstractNode> _flyingStonesDestinationHoldersList = new List<AbstractNode>();
        private List<ControlNode> _padLockList = new List<ControlNode>();
        private ControlNode _boy;
        private ControlNode _tiger;
        private ControlNode _ring;
        private ControlNode _backGround;
        private ControlNode _flyingStone;
        private ControlNode _mainKeyAnimation;
        private ControlNode _fadeOutAnimation;
        private ControlNode _progressBarKey;
        private AbstractNode _progressBarMaxPoint;
        private Index _drawableIndex;
        /// <summary>
        /// One flag per counter, set once it has completed. The number of set flags is the index of
        /// the next padlock to open, so padlocks open in order of completion, not by counter index.
        /// </summary>
        private bool[] _alreadyCompletedItems = new bool[3];
        private bool _isStateChanged;

        public Slot184ProgressPanelView(IEventAggregator eventAggregator, Slot184Config config, string progressPanelName) : base(eventAggregator)
        {
            _config = config;
            WithSkipAnimation();
            WithName(progressPanelName);
        }

        public override void Initialize(ProgressPanelViewParameters parameters)
        {
            base.Initialize(parameters);
            _reelEngine = MachineEnvironment.ReelEngine;
            _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            var boardContainer = MachineEnvironment.SlotScene;
            _boy = boardContainer.FindById<ControlNode>($"icon_{ProgressSidesAnimationIndex.Boy}");
            _tiger = boardContainer.FindById<ControlNode>($"icon_{ProgressSidesAnimationIndex.Tiger}");
            _ring = boardContainer.FindById<ControlNode>($"icon_{ProgressSidesAnimationIndex.Ring}");
            _flyingStone = boardContainer.FindById<ControlNode>(StoneParticleId);
            _backGround = boardContainer.FindById<ControlNode>("bg");
            _fadeOutAnimation = boardContainer.FindById<ControlNode>("blackout");
            _mainKeyAnimation = boardContainer.FindById<ControlNode>("key");
            _progressBarKey = Panel.FindById<ControlNode>(ProgressBarKeyId);
            _progressBarMaxPoint = Panel.FindById<AbstractNode>(ProgressBarMaxHolderId);
            _flyingStonesDestinationHoldersList = Panel.FindAllByPattern<AbstractNode>(CollectHolderPatternId).ToList();
            _padLockList = Panel.FindAllByPattern<ControlNode>("lock_{0}").ToList();
            ActionLauncher = new ActionLauncher(parameters.FramePulse);
        }

        /// <summary>
        /// Rebuilds the icon list and the parallel list of its text nodes. In super respin the
        /// first three found icons are dropped, so counter 0 maps to the fourth icon.
        /// </summary>
        private void InitProgressiveIconsList(int gameStage)
        {
            _progressTextCollectionList.Clear();
            _progressIconsList = Panel.FindAllByPattern<ControlNode>(ProgressIconPatternId).ToList();
            if (gameStage == Slot184GameStates.SuperRespinState)
            {
                _progressIconsList.RemoveRange(0, 3);
            }

            foreach (var progressViewModel in _progressIconsList)
            {
                _progressTextCollectionList.Add(progressViewModel.FindByType<BitmapTextNode>().First());
            }
        }

        /// <summary>
        /// In super respin a first counter that is already full restarts at 0. This also writes 0
        /// into the caller's list.
        /// </summary>
        public void InitProgresses(List<int> valueList, int gameStage, bool onInitialize = false)
        {
            var sizeList = _config.ProgressAmountMap[gameStage];

            if (gameStage == Slot184GameStates.SuperRespinState && IsProgressCompleted(valueList[0], sizeList[0]))
            {
                valueList[0] = 0;
            }

            InitProgressiveIconsList(gameStage);
            ChangeGameStage(gameStage);

            _progressiveValueList = new List<int>();
            // Loops over the stage's sizes, so valueList, the icon list and the text list need at
            // least as many entries, and at most three because of the completion flags.
            for (int i = 0; i < sizeList.Count; i++)
            {
                var value = valueList[i];
                var size = sizeList[i];
                
                if (IsProgressCompleted(value, size))
                {
                    // Example with values [5,2,5] and sizes [5,5,5], starting with cleared flags.
                    // Counter 0 opens padlock 0. Counter 1 sets padlock 1 to default. Counter 2
                    // counts one flag and opens padlock 1. The count includes flags left from an
                    // earlier call that this loop has not yet overwritten; ResetStageProgress
                    // clears them first.
                    _padLockList[GetPadLockIdToOpen()].PostStateMachineEvent(onInitialize ? CompleteStateId : "anim");
                    _alreadyCompletedItems[i] = true;
                }
                else
                {
                    // The "default" state is posted to the padlock at the counter's own index, not
                    // at the completion count.
                    _padLockList[i].PostStateMachineEvent("default");
                    _alreadyCompletedItems[i] = false;
                }

                _progressiveValueList.Add(value);
                _progressTextCollectionList[i].TextRenderer.Text = $"{value}/{size}";
                SetProgressiveFullness(value, size, _progressIconsList[i], gameStage);
            }
        }

        private bool IsProgressCompleted(int value, int size)
        {
            return value == size;
        }

        private int GetPadLockIdToOpen()
        {
            return _alreadyCompletedItems.Count(x => x == true);
        }

        public void ChangeGameStage(int gameStage)
        {
            // Stages below super respin drive the three side icons. Super respin switches the
            // whole panel instead and redirects counter 0's stones to the fourth collect holder,
            // matching the trimmed icon list.
            if (gameStage < Slot184GameStates.SuperRespinState)
            {
                string strStage = $"state_{gameStage}";
                _tiger.PostStateMachineEvent(strStage);
                _ring.PostStateMachineEvent(strStage);
                _boy.PostStateMachineEvent(strStage);
            }
            else
            {
                Panel.PostStateMachineEvent($"state_{Slot184GameStates.SuperRespinState}");
                _flyingStonesDestinationHoldersList[0] = _flyingStonesDestinationHoldersList[3];
            }

            ChangeBackground(gameStage);
        }

        public void ChangeBackground(int gameStage)
        {
            _backGround.PostStateMachineEvent($"bg_{gameStage}");
        }

        /// <summary>
        /// When stageChanged is true, spinResult.gameStage is already the new stage. Sizes and
        /// icon-to-counter mapping therefore use the stage below it (see CorrectStage).
        /// </summary>
        public async Task IncrementProgressesAsync(List<int> progressValues,
                                                   List<IconIndex> progressIcons,
                                                   SpinResult spinResult,
                                                   bool stageChanged)
        {
            _isStateChanged = stageChanged;
            _spinResult = spinResult;
            var gameStage = spinResult.gameStage;
            var sizeList = _config.ProgressAmountMap[CorrectStage(stageChanged, gameStage)];
            // Starts with a zero-length action so the sequence is never empty.
            var actions = new List<AbstractIntervalAction> {
                new EmptyIntervalAction(0f),
            };
            
            for (int i = 0; progressIcons != null && i < progressIcons.Count; i++)
            {
                var progressIcon = progressIcons[i];
                var progressIconId = GetDestinationId(progressIcon);

                // Icons for a counter that is already full are skipped, as are icons whose stopped
                // reel entity is missing.
                if (_progressiveValueList[progressIconId] >= sizeList[progressIconId])
                {
                    continue;
                }
                
                var stopedEntity = _reelEngine.GetStopedEntity(progressIcon.Reel, progressIcon.Line);
                if (stopedEntity == null)
                {
                    continue;
                }

                var progressIconView = _progressIconsList[progressIconId];
                // The icon swap and the stone flight run together, followed in order by the icon
                // animation and the counter update.
                actions.Add(new ParallelInterval(SubstituteIcons(progressIcon, stopedEntity), GetFlyBallAction(progressIcon, _flyingStone)));
                actions.Add(AnimateProgressiveIcon(progressIconView, gameStage));
                // UpdateProgressive increments the stored value while the queue is built, not when
                // it plays. The next check therefore sees the new value, and a later icon for the
                // same counter sees it too. Example: size 5, value 4. The first icon makes it 5
                // and adds the key animation; a second icon for that counter is skipped.
                actions.Add(UpdateProgressive(sizeList, progressIconId, progressIconView, gameStage));
                if (_progressiveValueList[progressIconId] == sizeList[progressIconId])
                {
                    actions.Add(PlayAnimationWithKey(progressIconId, gameStage, stageChanged));
                }
            }

            await ActionLauncher.StartActionsAsync(actions);

            // Runs after every collection animation has played. In super respin the trigger is the
            // server's first value reaching that stage's first size.
            if (stageChanged || spinResult.gameStage == Slot184GameStates.SuperRespinState && progressValues[0] == _config.ProgressAmountMap[Slot184GameStates.SuperRespinState][0])
            {
                int correctStage = CorrectStage(stageChanged, spinResult.gameStage);
                await ShowChangeStageAnimationAsync(correctStage);
                // Counters are reloaded from the server values between the two awaited events, so
                // the stage animation finishes before the new counters appear.
                ResetStageProgress(progressValues, spinResult.gameStage);
                await ShowUpgradeSymbolsAnimationAsync(correctStage);
            }
        }

        private int CorrectStage(bool stageChanged, int gameStage)
        {
            return stageChanged ? gameStage - 1 : gameStage;
        }

        private Task ShowUpgradeSymbolsAnimationAsync(int gameStage)
        {
            // Returns the event's own Task, so the caller waits until whatever completes that task
            // is done.
            var upgradeSymbolsEvent = new Slot184UpgradeSymbolsEvent(gameStage);
            _eventAggregator.SendMessage(upgradeSymbolsEvent);
            return upgradeSymbolsEvent.Task;
        }

        private Task ShowChangeStageAnimationAsync(int gameStage)
        {
            var changeStateEvent = new Slot184ProgressiveStateChangedEvent(gameStage);
            _eventAggregator.SendMessage(changeStateEvent);
            return changeStateEvent.Task;
        }

        public void ResetStageProgress(List<int> valueList, int gameStage)
        {
            _alreadyCompletedItems = new bool[3];
            InitProgresses(valueList, gameStage);
        }

        private SequenceInterval PlayAnimationWithKey(int progressIconId, int gameStage, bool stageChanged)
        {
            // In super respin (after stage correction) the field is permanently pointed at the
            // stage-3 key node, so later calls use that node too.
            _mainKeyAnimation = CorrectStage(stageChanged, gameStage) == Slot184GameStates.SuperRespinState ? SwapKeyAnimation() : _mainKeyAnimation;
            var listActionKeys = new List<AbstractIntervalAction>{new EmptyIntervalAction(0f)};
            // Counted before this counter is flagged, so it is the index of the padlock this
            // completion opens. The lambda captures that value when the queue is built.
            var padLockToOpen = _alreadyCompletedItems.Count(x => x == true);

            if (!_alreadyCompletedItems[progressIconId])
            {
                listActionKeys.Add(new FuncIntervalAction(() =>
                {
                    _padLockList[padLockToOpen].PostStateMachineEvent("anim");
                }));
                _alreadyCompletedItems[progressIconId] = true;
            }

            // The full key sequence plays when two counters were already complete (this is the
            // third), or on every completion in super respin. It holds for three times the key
            // animation's length, then returns the key, blackout and bar key to default.
            if(padLockToOpen == 2 || gameStage == Slot184GameStates.SuperRespinState)
            {
                listActionKeys.Add(new ParallelInterval(new FuncIntervalAction(() =>
                    {
                        _progressBarKey.PostStateMachineEvent("hide");
                    }),
                    new FuncIntervalAction(() =>
                {
                    _mainKeyAnimation.PostStateMachineEvent("anim");
                }),
                new FuncIntervalAction(() =>
                {
                    _fadeOutAnimation.PostStateMachineEvent("anim");
                })));

                listActionKeys.Add(new EmptyIntervalAction(_mainKeyAnimation.GetStateActionDuration("anim") * 3));

                listActionKeys.Add(new ParallelInterval(new FuncIntervalAction(() =>
                {
                    _mainKeyAnimation.PostStateMachineEvent("default");
                }),
                new FuncIntervalAction(() =>
                {
                    _fadeOutAnimation.PostStateMachineEvent("default");
                }),
                new FuncIntervalAction(() =>
                {
                    _progressBarKey.PostStateMachineEvent("default");
                })));
            }
            
            return new SequenceInterval(listActionKeys);
        }

        private ControlNode SwapKeyAnimation()
        {
            return MachineEnvironment.SlotScene.FindById<ControlNode>(KeyStage3Id);
        }

        private SequenceInterval UpdateProgressive(List<int> sizeList, int progressIconId, ControlNode animation, int gameStage)
        {
            // The incremented value is captured at build time, so the text and fill show this
            // step's value even though they are applied later.
            var value = ++_progressiveValueList[progressIconId];
            var size = sizeList[progressIconId];

            return new SequenceInterval(
                new FuncIntervalAction(() =>
                {
                    _progressTextCollectionList[progressIconId].TextRenderer.Text = $"{value}/{size}";
                }),
                new FuncIntervalAction(() =>
                {
                    SetProgressiveFullness(value, size, animation, gameStage);
                })
            );
        }

        private SequenceInterval AnimateProgressiveIcon(ControlNode animation, int gameStage)
        {
            var interval = new List<AbstractIntervalAction>()
            {
                new FuncIntervalAction(() =>
                {
                    animation.PostStateMachineEvent("win");
                })
            };

            // Outside super respin, the icon's inner fill animation also plays its win state.
            if (gameStage != Slot184GameStates.SuperRespinState)
            {
                interval.Add(new FuncIntervalAction(() =>
                {
                    animation.FindById<ControlNode>("progress_anim").PostStateMachineEvent("win");
                }));
            }
            
            return new SequenceInterval(interval);
        }

        private SeriesAction SubstituteIcons(IconIndex iconIndex, Entity entity)
        {
            // The reel icon is swapped for its substitute on both the reel engine and the stopped
            // entity, then entities carrying the substitute marker are removed.
            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    _reelEngine.SubstituteEntity(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, GetSubstitutedIcon(iconIndex.DrawableIndex));
                    entity.Set(_drawableIndex, GetSubstitutedIcon(iconIndex.DrawableIndex));
                }),
                new FuncIntervalAction(() =>
                {
                    _reelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
                })
            );
        }

        /// <summary>
        /// CollectiblesIcons and SubstitueCollectiblesIcons are parallel per-stage lists: the
        /// substitute sits at the same position as the collected icon. The drawable index must be
        /// present in the stage's list.
        /// </summary>
        private int GetSubstitutedIcon(int drawableIndex)
        {
            var stage = CorrectStage(_isStateChanged, _spinResult.gameStage);
            var listIndex = _config.CollectiblesIcons[stage].FindIndex(x => x == drawableIndex);
            return _config.SubstitueCollectiblesIcons[stage][listIndex];
        }

        protected override AbstractIntervalAction GetFlyBallAction(IconIndex iconIndex, ControlNode flyingStone)
        {
            // The shared stone node is placed at the icon and shown. It then moves linearly to its
            // counter's holder over the length of its "show" animation.
            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    _flyingStone.TransformModel.Position = _reelEngine.GetIconMiddlePosition(iconIndex) + _correctFireBallPosition;
                }),
                new FuncIntervalAction(() =>
                {
                    _flyingStone.PostStateMachineEvent("show");
                }),
                new MoveToObject(_flyingStone, _flyingStonesDestinationHoldersList[GetDestinationId(iconIndex)])
                {
                    DurationInMilliseconds = _flyingStone.GetStateActionDuration("show")
                }.WithInterpolateFunction(Vector2D.LinearInterpolation)
            );
        }

        /// <summary>
        /// The icon's position in the stage's collectible list doubles as the counter, icon-view
        /// and holder index.
        /// </summary>
        private int GetDestinationId(IconIndex iconIndex)
        {
            var stage = CorrectStage(_isStateChanged, _spinResult.gameStage);
            return _config.CollectiblesIcons[stage].FindIndex(x => x == iconIndex.DrawableIndex);
        }

        /// <summary>
        /// Fills by moving the bar's Y position to a share of the max holder's Y, using integer
        /// maths. Example: value 3, size 5, max Y 200. Percent is 300/5 = 60, and position is
        /// 200*60/100 = 120.
        /// </summary>
        private void SetProgressiveFullness(int value, int size, ControlNode animation, int gameStage)
        {
            AbstractNode progressAnimation;
            int positionY;
            // Super respin uses the single panel-wide bar and its max point. Other stages use the
            // given icon's own bar and max holder.
            if (gameStage == Slot184GameStates.SuperRespinState)
            {
                progressAnimation = Panel.FindById<AbstractNode>("progress_bar");
                positionY = (int) _progressBarMaxPoint.TransformModel.PositionY;
            }
            else
            {
                progressAnimation = animation.FindById<AbstractNode>("progress_anim");
                positionY = (int) animation.FindById<AbstractNode>(MaxFillProgressHolderId).TransformModel.PositionY;
            }

            var percent = value * 100 / size;
            var position = positionY * percent / 100;

            progressAnimation.TransformModel.PositionY = position;
        }
    }
}
