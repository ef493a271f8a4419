/*
 * Adds a mystery-wild stage in front of the stop-spin transitions. When the stopped reels show the
 * WildIndex symbol, the transition disables controls, fades the reels, shows the mystery popup and
 * runs a shared wait action whose Beginning event starts the derived class's wild reveal. Derived
 * classes call StickyAnimation for each wild they reveal; it records the cell and draws a static
 * sticky icon over the reels. Run later turns the recorded cells into sticky stopped entities and
 * clears the overlay. Each stage reads state set by the one before, so Load, ProcessEnvironment
 * and Initialize must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.SlotGame;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using ActionPlans = TelmeRia.Core.BaseGame.ActionPlans;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Slot.Slot101.MysteryWilds
{
    /// <summary>
    /// Базовый класс для механиков анимации выпадения Mystery wild'ов.
    /// </summary>
    internal abstract class Slot101BaseMysteryWildsComponent : StickyIconComponent, IRunnerComponent
    {
        #region Constants

        /// <summary>
        /// Id of the popup node, looked up in the slot scene first and in the game scene second.
        /// </summary>
        private const string MysteryPopupPattern = "mystery_popup";

        #endregion

        #region Fields

        protected ContainerNode SlotScene;
        protected ContainerNode GameScene;
        protected ContainerNode SoundsScene;

        protected SlotStateProvider SlotState;
        protected IGraphicsSlotParams SlotParams;

        protected CancellationTokenSource CancellationTokenSource;

        private FuncIntervalAction _disableControlsAction;

        private FuncIntervalAction _enableControlsAction;

        /// <summary>
        /// Cells (reel, row) that got a sticky wild in the current reveal; Run consumes this list
        /// and empties it.
        /// </summary>
        private readonly List<Tuple<int, int>> _stickyPositions = new List<Tuple<int, int>>();

        private ReelEngine _reelEngine;

        private IReelSoundModel _regularSpinSoundModel;
        private FaderSceneNode _fader;
        private IconsNode _stickyIconsNode;
        private ControlNode _notification;
        private ContainerNode _iconsHolder;
        private AbstractNode _stickyIcon;
        private ControlNode _freeSpinsBgContainer;

        /// <summary>
        /// Базовый набор звуков для механиков
        /// </summary>
        private SoundPlayerNode _notificationSound;
        protected SoundPlayerNode BgSound;
        protected SoundPlayerNode NextBgSound;

        /// <summary>
        /// Общий экшн для показывания диалога с объяснением нового механика
        /// и показывания всех подходящих диких символов
        /// </summary>
        private WaitAction _wildsAction;

        private Vector2D _symbolSize;
        /// <summary>
        /// Grid indexed [reel, row], holding 1 where the last stopped reels showed WildIndex and 0
        /// elsewhere; it is rebuilt on every check.
        /// </summary>
        private int[,] _wildsPositions;

        /// <summary>
        /// Length in milliseconds of the animated mystery-power-wild icon; each StickyAnimation
        /// waits this long before placing the static icon.
        /// </summary>
        private int _stickyIconAnimDuration;

        private ISlotGame _graphicsSlotGame;

        #endregion

        #region Abstractions

        protected abstract int WildIndex { get; }

        #endregion

        #region Properties

        protected Vector2D IconsHolderPosition => _iconsHolder.TransformModel.Position;

        #endregion

        #region Implementation of IGameComponent

        public override void Load(SlotCommon.LoadContext context)
        {
            base.Load(context);

            SlotScene = context.Scene;
            GameScene = context.GameScene;
            SoundsScene = context.SoundsScene;
            SlotState = context.SlotState;
            SlotParams = context.SlotParams;
            CancellationTokenSource = context.CancellationTokenSource;

            // The grid is sized from the slot parameters, so view reels passed to
            // IsFindWildsPositions must not exceed ReelCount reels or LineCount rows.
            _wildsPositions = new int[SlotParams.ReelCount, SlotParams.LineCount];

            _graphicsSlotGame = context.GraphicsSlotGame;
            // The popup is moved only once the slot has started; Unsubscribe removes this handler.
            _graphicsSlotGame.SlotStarted += SlotStarted;
        }

        public override void Unsubscribe()
        {
            _graphicsSlotGame.SlotStarted -= SlotStarted;

            base.Unsubscribe();
        }

        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();

            _regularSpinSoundModel = ((GameEnvironment)MachineEnvironment).RegularSpinSoundModel;

            _symbolSize = ((GameEnvironment)MachineEnvironment).ReelConfig.SymbolSize;
            _reelEngine = ((GameEnvironment)MachineEnvironment).ReelEngine;

            // Built once so that every series from AddAnimationOnTransition reuses the same
            // instances.
            _disableControlsAction = new FuncIntervalAction(()
                => MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>());

            _enableControlsAction = new FuncIntervalAction(()
                => MachineEnvironment.EventAggregator.SendMessageAsync<ReelsEvents.Decelerate>());

            // One WaitAction is shared by all wrapped transitions; its Beginning event is the
            // point where derived classes start revealing wilds.
            _wildsAction = new WaitAction();
            _wildsAction.Beginning += OnWildsAnimationBeginning;

            // This uses the animated variant (flag true) of the icon, while Initialize takes the
            // static variant (flag false) for the overlay.
            _stickyIconAnimDuration = (int)((GameEnvironment)MachineEnvironment)
                .IconModel
                .Icon((int)SlotIcon.MysteryPowerWild, true)
                .GetAnimation(string.Empty)
                .DurationInMilliseconds;

            _freeSpinsBgContainer = SoundsScene.FindById<ControlNode>("fs_bg_sound");

            _notificationSound = SoundsScene.FindById<ControlNode>("mystery_dlg").ExtractSound();

            BgSound = SoundsScene.FindById<ControlNode>("crab_bg").ExtractSound();
            NextBgSound = SoundsScene.FindById<ControlNode>("wild_stop").ExtractSound();

            // Set to loop so the sound after the reveal keeps playing until Run stops it.
            NextBgSound.Player.Looping = true;
        }

        private void SlotStarted()
        {
            _notification = SlotScene.FindById<ControlNode>(MysteryPopupPattern) ??
                            GameScene.FindById<ControlNode>(MysteryPopupPattern);

            // The popup is detached from its original parent and re-added to GameScene with draw
            // order 999. Every render-state node inside it then gets alpha blending, and the popup
            // is centered in the game.
            _notification.DrawOrder = 999;
            ((ContainerNode)_notification.Parent).RemoveChild(_notification);

            GameScene.AddChild(_notification);

            _notification
                .FindByType<RenderStatesNode>()
                .ForEach(rsNode => rsNode.RenderStates.BlendState = SlotScene.RenderSupport.BlendStatesManager.AlphaBlend);

            Utils.CenterScene(_notification, SlotScene.Game);
        }

        #endregion

        #region Implementation of IGameObject

        public override void Initialize()
        {
            base.Initialize();

            // Each of the five stop transitions is wrapped, so any of them can insert the
            // mystery-wild sequence.
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopRegularSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBeginFreeSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopBonus);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopFreeSpin);
            AddAnimationOnTransition(GameStateMachine.MakeRequestToStopScatter);

            _iconsHolder = SlotScene.FindById<ContainerNode>(SlotParams.ResourceConvention.IconsHolderName);

            var iconsHolderOverGlass = SlotScene.FindById<ContainerNode>(SlotParams.ResourceConvention.AnimIconHolderName);

            var game = SlotScene.Game;

            // The fader lives inside the icons holder, while the sticky overlay goes into the
            // separate over-glass holder.
            _fader = new FaderSceneNode(game);
            _iconsHolder.AddChild(_fader);

            _stickyIconsNode = new IconsNode(game);
            iconsHolderOverGlass.AddChild(_stickyIconsNode);

            _stickyIcon = _reelEngine.IconModel.Icon((int) SlotIcon.MysteryPowerWild, false);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Replaces the transition's animation with a lazy factory, so the choice is made when the
        /// transition runs against the response that just stopped. The original action is captured
        /// first and either ends the series or stands alone.
        /// </summary>
        private void AddAnimationOnTransition(IResponseTransition<SpinResponse> transition)
        {
            var baseAnimation = transition.TransitionAction;

            transition.SetLazyAnimation(() =>
            {
                // Scanning the current response also refreshes the wild grid that GetWildsInReel
                // reads during the reveal.
                if (IsFindWildsPositions(GameStateMachine.Stop.CurrentResponse.ViewReels))
                {
                    // Reset to false here and set back to true by the base
                    // OnWildsAnimationBeginning. Derived overrides call that base method only
                    // after their reveal finishes.
                    _wildsAction.Skip = false;

                    // Order matters: controls off, start-spin sound and free-spin background
                    // stopped, fade in, popup shown and awaited, popup back to default, background
                    // loop, wild reveal, fade out, controls on, then the original transition.
                    return new SeriesAction(new List<AbstractIntervalAction>
                    {
                        _disableControlsAction,
                        ActionPlans.Sounds.Stop(_regularSpinSoundModel.GetStartSpinSound()),
                        new FuncIntervalAction(() =>
                        {
                            _freeSpinsBgContainer.PostStateMachineEvent( "stop_sound");
                        }),
                        _fader.GetShowFadeAnimation(),
                        ActionPlans.Sounds.Play(_notificationSound),
                        _notification.PostStateMachineEventAndWait("show"),
                        new FuncIntervalAction(() =>
                        {
                            _notification.PostStateMachineEvent("default");
                        }),
                        ActionPlans.Sounds.PlayLooping(BgSound),
                        _wildsAction,
                        _fader.GetHideFadeAnimation(),
                        _enableControlsAction,
                        baseAnimation
                    });
                }

                return baseAnimation;
            });
        }

        /// <summary>
        /// Clears and refills the grid cell by cell. Example: with WildIndex 3 and view reels
        /// [[3,5,3],[1,2,7]], cells (0,0) and (0,2) become 1, the rest become 0, and the result is
        /// true.
        /// </summary>
        private bool IsFindWildsPositions(IReadOnlyList<List<int>> viewReels)
        {
            bool isWildFinded = false;

            for (int reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                for (int rowIndex = 0; rowIndex < viewReels[reelIndex].Count; rowIndex++)
                {
                    _wildsPositions[reelIndex, rowIndex] = 0;

                    if (viewReels[reelIndex][rowIndex] == WildIndex)
                    {
                        _wildsPositions[reelIndex, rowIndex] = 1;
                        isWildFinded = true;
                    }
                }
            }

            return isWildFinded;
        }

        /// <summary>
        /// Returns the marked rows of one reel in ascending order; for the example above, reel 0
        /// gives [0,2] and reel 1 gives an empty list.
        /// </summary>
        protected List<int> GetWildsInReel(int reelIndex)
        {
            var lines = new List<int>();

            for (int line = 0; line < SlotParams.LineCount; line++)
            {
                if (_wildsPositions[reelIndex, line] != 0)
                {
                    lines.Add(line);
                }
            }

            return lines;
        }

        /// <summary>
        /// Returns true when the token was cancelled during the wait, telling the caller to stop
        /// revealing. The cell is recorded before the wait, so Run still converts it after a
        /// cancellation.
        /// </summary>
        protected async Task<bool> StickyAnimation(int reelIndex, int rowIndex)
        {
            var entity = _reelEngine.CreateStickyWildIconEntity(reelIndex, rowIndex, (int) SlotIcon.MysteryPowerWild);

            _stickyPositions.Add(new Tuple<int, int>(reelIndex, rowIndex));

            _reelEngine.StartAnimation(entity, string.Empty);

            // Waits for the animated entity to play through before the static overlay icon is
            // added and the animation stopped.
            await GameTimer.Wait(_stickyIconAnimDuration);

            if (CancellationTokenSource.IsCancellationRequested)
            {
                return true;
            }

            _stickyIconsNode.DrawableIcons.Add(new IconsInfo
            {
                Icon = _stickyIcon,
                Id = (int) SlotIcon.MysteryPowerWild,
                Position = PositionInReels(reelIndex, rowIndex)
            });

            _reelEngine.StopAnimation(entity, string.Empty);

            return false;
        }

        /// <summary>
        /// Offset of a cell from the icons holder origin; with a 200×150 symbol, reel 2 row 1 gives
        /// (400, 150).
        /// </summary>
        protected Vector2D PositionInReels(int reelIndex, int rowIndex)
        {
            return new Vector2D
            {
                X = _symbolSize.X * reelIndex,
                Y = _symbolSize.Y * rowIndex
            };
        }

        /// <summary>
        /// Base completion step: derived overrides run their animation first and then call this.
        /// </summary>
        protected virtual void OnWildsAnimationBeginning()
        {
            _wildsAction.Skip = true;
        }

        #endregion

        #region Implementation of IRunnerComponent

        /// <summary>
        /// Отправляет события подобранным дикам о том, что нужно проигрывать
        /// соответсвующую анимацию
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            // Nothing happens when no wild was stuck since the last run.
            if (_stickyPositions.Count > 0)
            {
                NextBgSound.Stop();

                // The free-spin background restarts only during free spins or autospins.
                if (SlotState.IsFreespins || SlotState.IsAutospins)
                {
                    _freeSpinsBgContainer.PostStateMachineEvent("sound");
                }

                _stickyIconsNode.DrawableIcons.Clear();

                // Each recorded stopped entity is marked with the sticky drawable index; null
                // entities are skipped by the null-conditional call.
                foreach (var position in _stickyPositions)
                {
                    var componentParams = _reelEngine.GetStopedEntity(position.Item1, position.Item2);
                    componentParams?.AddComponent(ComponentNames.DrawableIndex, (int) SlotIconIndex.Sticky);
                }

                // Temporary sticky entities go once the stopped entities carry the sticky index,
                // and the list is emptied for the next spin.
                _reelEngine.EntitiesEngine.RemoveAllStickyIconEntities();

                _stickyPositions.Clear();
            }
        }

        #endregion
    }
}
