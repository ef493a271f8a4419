/*
 * Shows the puzzle collectible progress panel. It loads a progress map scene, finds its counter,
 * timer, button and indicator nodes, and attaches the scene under a holder node in the game scene.
 * Its visuals are driven by state machine events and by interval actions handed to an
 * ActionLauncher. Initialize must run first: it wires the frame pulse to the countdown, pauses the
 * launcher when the game scene goes inactive, and sets IsInitialized. IncrementProgress flies
 * collectible balls from reel icons to the map button and then updates the counter, while
 * ActivateFeature switches panel and play button states per feature status.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components.ProgressPanel;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Slots.Common.Utils.AnimatePropertyActions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Shared.Slot.Components.PuzzleFeature.Panel
{
    class PuzzleProgressPanelView : IProgressPanelView
    {
        //StateMachine Events
        private const string PlayDisableState = "play_disable";
        /// <summary>
        /// Event names posted to LetsPlayButton's state machine. ActivateFeature and
        /// EnableFeatureActivation pick one from the current feature status and, in some cases, the
        /// previous status.
        /// </summary>
        private const string UpgradeDisableState = "play_upgrade_disable";
        private const string UpgradeHideState = "play_upgrade_hide";
        private const string UpgradeEnableState = "up_upgrade_enable";
        private const string PlayEnableState = "up_play_enable";
        private const string PlayHideState = "play_hide";
        private const string PlayToUpgradeState = "play_to_upgrade";

        //Animations
        private const int CollectibleAnimationsDuration = 512;


        /// <summary>
        /// Set from the parameters in Initialize and used for events, the footer, the frame pulse
        /// and the game scene until Deinitialize.
        /// </summary>
        protected MachineEnvironment MachineEnvironment;

        protected ContainerNode ProgressMapScene;
        protected ActionLauncher ActionLauncher;
        protected Countdown FeatureCountdown;
        protected ReelEngine ReelEngine;
        /// <summary>
        /// True only between a completed Initialize and Deinitialize; while false, the animated
        /// IncrementProgress does nothing and returns a completed task.
        /// </summary>
        protected bool IsInitialized;

        protected ControlNode Panel;
        protected AbstractTextRendererNode Timer;
        protected IReadOnlyList<AbstractTextRendererNode> ValueTxt;
        /// <summary>
        /// Nodes matched by the "collectible_{0}" pattern; their count caps how many icons are
        /// animated per increment.
        /// </summary>
        protected List<ControlNode> ProgressBalls;
        protected ControlNode ProgressMapHolder;
        protected ButtonNode LetsPlayButton;
        protected ButtonNode OpenMapButton;
        protected IReadOnlyList<ControlNode> IndicatorText;
        protected ControlNode IndicatorShining;
        protected ControlNode LetsPlayEffect;
        private SoundPlayerNode _collectibleSound;
        /// <summary>
        /// During each flight a ball scales from this size up to the max scale and back again.
        /// </summary>
        private readonly Vector2D _collectibleSymbolMinScale = new Vector2D(1, 1);
        private readonly Vector2D _collectibleSymbolMaxScale = new Vector2D(3, 3);

        /// <summary>
        /// Overridable id of the game scene node that receives the loaded map scene.
        /// </summary>
        protected virtual string ProgressMapHolderName => "progress_map_holder";
        /// <summary>
        /// Raised with false when the map button is clicked.
        /// </summary>
        public event Action<bool> OpenMapRequested;

        /// <summary>
        /// Order matters here: the scene must be loaded before any lookups, and the parameters must
        /// be a PuzzleProgressPanelViewParameters or the casts below throw.
        /// </summary>
        public virtual void Initialize(ProgressPanelViewParameters parameters)
        {
            MachineEnvironment = parameters.MachineEnvironment;
            ProgressMapScene = GetProgressMapScene(parameters);
            ProgressBalls = ProgressMapScene.FindAllByPattern<ControlNode>("collectible_{0}");
            IndicatorText = ProgressMapScene.FindAllById<ControlNode>("more_bet");
            IndicatorShining = ProgressMapScene.FindById<ControlNode>("shine");
            Panel = ProgressMapScene.FindById<ControlNode>("indicator");
            ValueTxt = Panel.FindAllById<AbstractTextRendererNode>("value_txt");
            Timer = Panel.FindById<AbstractTextRendererNode>("time_txt");
            LetsPlayButton = Panel.FindById<ButtonNode>("btn_play");
            LetsPlayButton.Clicked += OnLetsPlayButtonTouch;

            // The effect node is taken out of the map scene and hosted in the footer's root.
            // Disposing the map scene will not reach it, so Deinitialize removes it from the
            // footer separately.
            LetsPlayEffect = ProgressMapScene.FindById<ControlNode>("upgrade");
            if (LetsPlayEffect != null)
            {
                ((ContainerNode) LetsPlayEffect.Parent).RemoveChild(LetsPlayEffect);
                MachineEnvironment.Footer.SlotFooter.RootComponent.AddChild(LetsPlayEffect);
            }

            ProgressMapHolder = parameters.GameScene.FindById<ControlNode>(ProgressMapHolderName);
            
            ProgressMapHolder.AddChild(ProgressMapScene);
            
            _collectibleSound = parameters.MachineEnvironment.SoundsScene.FindById<ControlNode>("collectible").GetSound();


            // Runs only after ProgressMapScene is set, since it searches that scene for the map
            // button.
            InitializePuzzle();

            InitializeTimer(((PuzzleProgressPanelViewParameters)parameters).Timer);

            var featuredEngineIndex = ((PuzzleProgressPanelViewParameters) parameters).FeaturedEngineIndex;
            // On a multi-engine machine, collectibles come from the featured engine's icons;
            // otherwise the environment's single reel engine is used.
            ReelEngine = parameters.MachineEnvironment is MultiEngineMachineEnvironment multiEngineMachineEnvironment
                ? multiEngineMachineEnvironment.MultiReelEngines.ReelEngines[featuredEngineIndex]
                : MachineEnvironment.ReelEngine;

            ActionLauncher = new ActionLauncher(parameters.FramePulse, parameters.CancellationTokenSource);
            // Each frame advances the countdown; the handler is removed in Deinitialize.
            MachineEnvironment.Game.FramePulse.FramePulsate += OnFramePulsate;
            parameters.GameScene.ActiveChanged += GameSceneActiveChanged;
            IsInitialized = true;
        }

        protected virtual void InitializeTimer(PuzzleProgressFeatureTimer timerManager)
        {
            // Remaining time is StartDateTime minus local now, recomputed per update. Each tick
            // writes it as total-hours text; on completion the timer manager is ended and zero is
            // shown.
            FeatureCountdown = new Countdown(
                () => timerManager.StartDateTime - DateTime.Now,
                (timeSpan) =>
                {
                    Timer.TextRenderer.Text = timeSpan.ToTimeWithTotalHoursString();
                },
                () =>
                {
                    timerManager.End();
                    Timer.TextRenderer.Text = TimeSpan.Zero.ToTimeWithTotalHoursString();
                });
        }

        protected virtual void InitializePuzzle()
        {
            OpenMapButton = ProgressMapScene.FindById<ButtonNode>("puzzle");
            OpenMapButton.Clicked += OnOpenMapRequested;
        }

        protected virtual ContainerNode GetProgressMapScene(ProgressPanelViewParameters parameters)
        {
            return parameters.MachineEnvironment.ResourceFactory.Load<ContainerNode>("slot/progress_map/scene.object");
        }

        private void OnLetsPlayButtonTouch()
        {
            MachineEnvironment.EventAggregator.SendMessage<PuzzleProgressFeatureEvents.Activated>();
        }

        private void OnFramePulsate(float f)
        {
            // Null-safe because the countdown exists only once InitializeTimer has run.
            FeatureCountdown?.Update();
        }

        protected void GameSceneActiveChanged(GameComponent obj)
        {
            // Pauses queued animations while the game scene is inactive and resumes them when it
            // becomes active; a launcher that has not started is left alone.
            if (ActionLauncher != null
                && ActionLauncher.Started)
            {
                ActionLauncher.Pause = !obj.Active;
            }
        }

        /// <summary>
        /// The coins value is not used; only the "value/size" text is set.
        /// </summary>
        public virtual void InitProgress(int value, int size, double coins)
        {
            SetValue(value, size);
        }

        public virtual Task IncrementProgress(int value, int size, double coins, List<IconIndex> icons)
        {
            if (!IsInitialized || icons.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var flyBallActions = new List<AbstractIntervalAction>();

            var current = 0;

            // Pairs icons with balls until either list runs out. For example, 5 icons and 3 balls
            // give 3 flights and leave current at 3.
            for (var i = 0; i < ProgressBalls.Count && current < icons.Count;
                i++, current++)
            {
                var icon = icons[current];
                var progressBall = ProgressBalls[i];

                flyBallActions.Add(GetFlyBallAction(icon, progressBall));
            }

            // The counter lands on value minus the icons that got no ball. With value 10, 5 icons
            // and 3 flights, step is 10 - 5 + 3 = 8; when every icon is animated, step equals
            // value.
            var step = value - icons.Count + current;

            // The list holds, in order, the popup-opened message, the two sound hooks, all ball
            // flights in parallel, the counter update, and the shine.
            var actions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() =>
                {
                    MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.PopupIsOpened());
                }),
                new IntervalAction(PlayGeneralCollectibleSound()),
                new IntervalAction(PlayEachItemCollectibleSound()),
                new ParallelInterval(flyBallActions),
                new FuncIntervalAction(() => { SetValue(step, size); }),
                IndicatorShining?.PostStateMachineEventAndWait("show")
                ?? new EmptyIntervalAction(0)
            };

            // The returned task belongs to the launcher, so callers can await the whole animation.
            return ActionLauncher.StartActionsAsync(actions);
        }

        /// <summary>
        /// Default per-item hook plays the collectible sound once for the whole increment.
        /// </summary>
        protected virtual AbstractAction PlayEachItemCollectibleSound()
        {
            return new FuncIntervalAction(() => _collectibleSound.Play());
        }

        /// <summary>
        /// Default overall sound hook is a zero-length no-op for subclasses to replace.
        /// </summary>
        protected virtual AbstractAction PlayGeneralCollectibleSound()
        {
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Non-animated overload: jumps the counter text straight to value/size.
        /// </summary>
        public void IncrementProgress(int value, int size)
        {
            SetValue(value, size);
        }

        /// <summary>
        /// Writes the same text, such as "8/20", into every value text node; a null list is
        /// skipped.
        /// </summary>
        private void SetValue(int value, int size)
        {
            ValueTxt?.ForEach(x =>
                x.TextRenderer.Text = $"{value}/{size}");
        }

        public void SetActive(bool isEnable)
        {
            OpenMapButton.Disabled = !isEnable;
        }

        /// <summary>
        /// Places the ball on the icon's middle position and shows it, scales it up and back down,
        /// moves it to the map button, then resets its state to "default". The move lasts
        /// CollectibleAnimationsDuration milliseconds, and both scale steps get the same duration
        /// value.
        /// </summary>
        protected virtual AbstractIntervalAction GetFlyBallAction(IconIndex icon, ControlNode progressBall)
        {
            return new SequenceInterval(
                new FuncIntervalAction(() => progressBall.TransformModel.Position = ReelEngine.GetIconMiddlePosition(icon)),
                new FuncIntervalAction(() => progressBall.PostStateMachineEvent("show")),
                new ScaleAction(progressBall, CollectibleAnimationsDuration, _collectibleSymbolMinScale, _collectibleSymbolMaxScale),
                new ScaleAction(progressBall, CollectibleAnimationsDuration, _collectibleSymbolMaxScale, _collectibleSymbolMinScale),
                new MoveToObject(progressBall, OpenMapButton)
                {
                    DurationInMilliseconds = CollectibleAnimationsDuration
                }.WithInterpolateFunction(Vector2D.LinearInterpolation),
                new FuncIntervalAction(() => progressBall.PostStateMachineEvent("default")));
        }

        public void Skip()
        {
        }

        /// <summary>
        /// Guarded by ProgressMapScene, which is nulled here, so a second call does nothing.
        /// </summary>
        public void Deinitialize()
        {
            if (ProgressMapScene != null)
            {
                IsInitialized = false;
                MachineEnvironment.Game.FramePulse.FramePulsate -= OnFramePulsate;
                MachineEnvironment.GameScene.ActiveChanged -= GameSceneActiveChanged;
                OpenMapButton.Clicked -= OnOpenMapRequested;
                LetsPlayButton.Clicked -= OnLetsPlayButtonTouch;
                // The map scene is disposed together with all its child nodes, so the cached node
                // fields must not be used afterwards.
                ProgressMapHolder.RemoveChild(ProgressMapScene, ComponentRemoveMode.Dispose);
                ProgressMapScene = null;
                if (LetsPlayEffect != null)
                {
                    MachineEnvironment.Footer.SlotFooter.RootComponent.RemoveChild(LetsPlayEffect, ComponentRemoveMode.Dispose);
                    LetsPlayEffect = null;
                }
                ActionLauncher.Dispose();
            }
        }

        /// <summary>
        /// Builds one setup action for the given status, optionally followed by the show animation,
        /// and starts them without awaiting.
        /// </summary>
        public virtual void ActivateFeature(PuzzleProgressFeatureStatus status, PuzzleProgressFeatureStatus previousStatus, bool showAnimation)
        {
            //Setup
            var actions = new List<AbstractIntervalAction>();
            switch (status)
            {
                case PuzzleProgressFeatureStatus.MinCollectible:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        IndicatorText.ForEach(x => x.PostStateMachineEvent("MinCollectible"));
                        // Coming from Deactivated, the button uses the play-to-upgrade transition;
                        // from any other status it goes straight to the upgrade-enabled state.
                        LetsPlayButton.PostStateMachineEvent(
                            previousStatus == PuzzleProgressFeatureStatus.Deactivated
                                ? PlayToUpgradeState
                                : UpgradeEnableState);
                        LetsPlayEffect?.PostStateMachineEvent("on");
                    }));
                    break;
                case PuzzleProgressFeatureStatus.MoreCollectible:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        IndicatorText.ForEach(x => x.PostStateMachineEvent("MoreCollectible"));
                        LetsPlayButton.PostStateMachineEvent(UpgradeEnableState);
                        LetsPlayEffect?.PostStateMachineEvent("on");
                    }));
                    break;
                case PuzzleProgressFeatureStatus.MaxCollectible:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        IndicatorText.ForEach(x => x.PostStateMachineEvent("MaxCollectible"));
                        // At max collectibles the button is hidden, using the play or the upgrade
                        // variant depending on whether the previous status was Deactivated.
                        LetsPlayButton.PostStateMachineEvent(
                            previousStatus == PuzzleProgressFeatureStatus.Deactivated
                                ? PlayHideState
                                : UpgradeHideState);
                        LetsPlayEffect?.PostStateMachineEvent("on");
                    }));
                    break;
                case PuzzleProgressFeatureStatus.LockedActive:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        Panel.PostStateMachineEvent("lock");
                        OpenMapButton.Disabled = true;
                        LetsPlayButton.Disabled = true;
                        // Only a button that was showing the upgrade states is moved to
                        // upgrade-disabled; other previous statuses keep the button's current
                        // visual.
                        if (previousStatus == PuzzleProgressFeatureStatus.MinCollectible
                            || previousStatus == PuzzleProgressFeatureStatus.MoreCollectible)
                        {
                            LetsPlayButton.PostStateMachineEvent(UpgradeDisableState);
                        }
                    }));
                    break;
                case PuzzleProgressFeatureStatus.LockedInactive:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        Panel.PostStateMachineEvent("lock_inactive");
                        OpenMapButton.Disabled = true;
                        LetsPlayButton.Disabled = true;
                        LetsPlayButton.PostStateMachineEvent(PlayDisableState);
                    }));
                    break;
                // Undefined is handled like Deactivated: an inactive panel with an enabled play
                // button.
                case PuzzleProgressFeatureStatus.Undefined:
                case PuzzleProgressFeatureStatus.Deactivated:
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        Panel.PostStateMachineEvent("show_inactive");
                        LetsPlayButton.Disabled = false;
                        LetsPlayButton.PostStateMachineEvent(PlayEnableState);
                    }));
                    break;
            }

            //Animation
            if (showAnimation)
            {
                // The map button is re-enabled only after the show animation has finished, which
                // also overrides the Disabled flags set by the locked cases.
                actions.Add(Panel.PostStateMachineEventAndWait("show_anim"));
                actions.Add(new FuncIntervalAction(() => { OpenMapButton.Disabled = false; }));
            }
            else if (status.IsActiveState())
            {
                actions.Add(new FuncIntervalAction(() =>
                {
                    Panel.PostStateMachineEvent("show_active");
                    OpenMapButton.Disabled = false;
                }));
            }

            ActionLauncher.StartActionsAsync(actions);
        }

        protected virtual void OnOpenMapRequested()
        {
            OpenMapRequested?.Invoke(false);
        }

        /// <summary>
        /// The Disabled flag is always updated. A visual state is posted only for Deactivated,
        /// MinCollectible and MoreCollectible, so other statuses change the flag alone.
        /// </summary>
        public void EnableFeatureActivation(bool isEnable, PuzzleProgressFeatureStatus progressFeatureStatus)
        {
            LetsPlayButton.Disabled = !isEnable;

            switch (progressFeatureStatus)
            {
                case PuzzleProgressFeatureStatus.Deactivated:
                    LetsPlayButton.PostStateMachineEvent(isEnable ? PlayEnableState : PlayDisableState);
                    break;
                case PuzzleProgressFeatureStatus.MinCollectible:
                case PuzzleProgressFeatureStatus.MoreCollectible:
                    LetsPlayButton.PostStateMachineEvent(isEnable ? UpgradeEnableState : UpgradeDisableState);
                    break;
            }
        }
    }
}
