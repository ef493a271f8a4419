/*
 * Keeps quick-hit icons drawn as sticky during respins and plays fast cash anticipation on the
 * per-row engines. Initialize places an overlay icon node under the sticky engine's anim icon
 * holder and creates an action launcher. Subscribe re-sticks restored icons when a game is loaded
 * mid-respin. AnimateAndStickyRespinIcons builds the stop-time action that animates fast cash win
 * icons and sticks new quick-hit cells, both in parallel. _stickedIcons is shared state between
 * sticking and UnStickIcons, which clears the overlay, the animation engine and the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.ReSpins;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot170
{
    internal class Slot170ReSpinStickyIconComponent : MultiEngineStickyIconComponent
    {
        private readonly IActivityReSpinDetector _activityReSpinDetector;

        /// <summary>
        /// Holds the cells already drawn as sticky in the current respin series.
        /// StickAndAnimateIcons adds only cells not yet in it, and UnStickIcons empties it.
        /// </summary>
        private readonly List<IconIndex> _stickedIcons = new List<IconIndex>();

        private IRespinsStateMachine<SpinResponse> _stateMachine;
        private ActionLauncher _stickIconsActionLauncher;
        private Slot170SoundHelper _slotSoundHelper;
        private IReelsIconsObject _stickyIconsScene;

        public Slot170ReSpinStickyIconComponent(
            IActivityReSpinDetector activityReSpinDetector,
            params int[] staticEngineIndexes) : base(staticEngineIndexes)
        {
            _activityReSpinDetector = activityReSpinDetector;
        }

        /// <summary>
        /// Assigns _stateMachine as a side effect. Subscribe depends on this having happened, while
        /// Unsubscribe guards against the field still being null.
        /// </summary>
        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal() =>
            _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();

        public override void Initialize()
        {
            base.Initialize();
            var root = MachineEnvironment.SlotScene;
            // The holder name is a format string from the last slot param's resource convention.
            // StickEngineIndex fills its placeholder to find the target container.
            var animIconHolderName =
                MultiEnviroment.MultiSlotParams.Params.Last().ResourceConvention.AnimIconHolderName;

            // This overlay node holds the sticky quick-hit icons. It is attached under the sticky
            // engine's anim icon holder, so drawn positions are relative to that holder.
            _stickyIconsScene = new IconsNode(MachineEnvironment.Game);

            root.BfSearch<ContainerNode>(string.Format(animIconHolderName, StickEngineIndex))
                .AddChild(_stickyIconsScene.Node);

            // The launcher ticks on the game's frame pulse. OnActiveChanged pauses it while the
            // game scene is inactive.
            _stickIconsActionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse);
            _slotSoundHelper = new Slot170SoundHelper(MachineEnvironment.SoundsScene);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.InitGame.Exited += InitGameOnExited;
            MachineEnvironment.GameScene.ActiveChanged += OnActiveChanged;
        }

        public override void Unsubscribe()
        {
            if (_stateMachine != null) _stateMachine.InitGame.Exited -= InitGameOnExited;
            MachineEnvironment.GameScene.ActiveChanged -= OnActiveChanged;
            base.Unsubscribe();
        }

        public override void Deinitialize()
        {
            // Once disposed, the launcher cannot run actions until Initialize creates a new one.
            _stickIconsActionLauncher.Dispose();
            base.Deinitialize();
        }

        private void OnActiveChanged(GameComponent pulser)
        {
            _stickIconsActionLauncher.Pause = !pulser.Active;
        }

        /// <summary>
        /// Runs when the initial game state is left. If the loaded response still reports respins,
        /// the cells restored from the spin result are stuck immediately instead of waiting for a
        /// stop.
        /// </summary>
        protected async void InitGameOnExited()
        {
            if (_stateMachine.InitGame.CurrentResponse.ReSpinCount == 0 || SpinResult == null)
                return;

            var iconsToStick = SpinResult.FindRestoredIcons();
            await _stickIconsActionLauncher.StartActionAsync(StickAndAnimateIcons(iconsToStick));
        }

        private AbstractIntervalAction StickAndAnimateIcons(List<IconIndex> iconsToStick)
        {
            // Except also drops duplicates inside iconsToStick, comparing by IconIndex equality.
            // For example, with {A} already stuck, an input of {A, B, B} gives {B}.
            var iconsExceptStickedIcons = iconsToStick?.Except(_stickedIcons).ToArray();
            if (iconsExceptStickedIcons != null && !iconsExceptStickedIcons.Any())
                return new EmptyIntervalAction(0);

            // Cells are recorded as stuck while the action is built, before it runs.
            _stickedIcons.AddRange(iconsExceptStickedIcons);
            return StickNewIcons(iconsExceptStickedIcons);
        }

        private AbstractIntervalAction StickNewIcons(IEnumerable<IconIndex> newIcons)
        {
            _stickyIconsScene.Node.Active = true;
            _stickyIconsScene.Node.Visible = true;
            var intervalActions = new List<AbstractIntervalAction>();
            // Every new icon uses the same duration, read from the quick-hit icon's "anticipation"
            // state.
            var animDuration = GetAnimIconDuration(Slot170Constants.QuickHitIconId, "anticipation");
            var reelEngine = MachineEnvironment.ReelEngine;

            // All sticky entries share this one icon node. Its first child is the control whose
            // state machine is driven below.
            var stickyIcon = (ContainerNode)reelEngine.IconModel.Icon(Slot170Constants.QuickHitIconId);
            var control = (ControlNode)stickyIcon.Children[0];

            foreach (var icon in newIcons)
            {
                // Drawing and sound are deferred into the action, so they happen when the launcher
                // runs it, not when the action is built.
                intervalActions.Add(new FuncIntervalAction(
                    () =>
                    {
                        _stickyIconsScene.DrawableIcons.Add(new IconsInfo
                        {
                            Icon = stickyIcon,
                            Id = Slot170Constants.QuickHitIconId,
                            Position = PositionInReels(icon.Reel, icon.Line)
                        });

                        _slotSoundHelper.PlaySound(ReSpinSoundType.QuickHitLanding);
                    }
                ));

                // Inside one ParallelInterval the per-icon waits overlap. Three icons are
                // therefore all drawn at the start, and the whole action lasts one animDuration,
                // not three.
                intervalActions.Add(new EmptyIntervalAction(animDuration));
            }

            // This event is posted immediately while the action is being built, not when the
            // action runs.
            control.PostStateMachineEvent("anticipation");

            return new ParallelInterval(intervalActions);
        }

        public AbstractIntervalAction AnimateAndStickyRespinIcons()
        {
            var currentResponse = GameStateMachine.Stop.CurrentResponse;
            var previousResponse = GameStateMachine.Stop.PreviousResponse;
            // Compares the current stop response with the previous one. Outside an active respin,
            // nothing is stuck or animated.
            if (!_activityReSpinDetector.IsActive(currentResponse.ViewReels, currentResponse, previousResponse))
                return new EmptyIntervalAction(0);

            var iconsToStick = SpinResult.FindRestoredIcons();

            // Takes every icon position from every win line. A position on two lines appears
            // twice.
            var fastCashIcon = SpinResult.winLines.SelectMany(l => l.icons).ToArray();
            return new ParallelInterval(StartAnimationFastCashIcons(fastCashIcon), StickAndAnimateIcons(iconsToStick));
        }

        private AbstractIntervalAction StartAnimationFastCashIcons(int[] fastCashIcons)
        {
            if (!fastCashIcons.Any())
                return new EmptyIntervalAction(0);

            var intervalActions = new List<AbstractIntervalAction>();
            var animDuration = GetAnimIconDuration(Slot170Constants.FastCashIds.First(), "anticipation");

            // Positions are flat indices over the view, where row = index / ReelCount and reel =
            // index % ReelCount. With 5 reels, index 13 is row 2, reel 3.
            foreach (var fastCashIcon in fastCashIcons.GroupBy(
                i => i / MachineEnvironment.ReelConfig.ReelCount))
            {
                var iconLine = fastCashIcon.Key;
                // Row engines start at index 1, so row 2 animates on engine 3, matching the
                // single-row mappings in Slot170SlotParams.
                var activeLineEngine = GetAnimationEngine(iconLine + 1);

                foreach (var icon in fastCashIcon)
                {
                    var reelIndex = icon % MachineEnvironment.ReelConfig.ReelCount;

                    // The entity is fetched now, while the action is built, and animated later
                    // when the action runs.
                    var icons = activeLineEngine.GetForceStopedEntity(reelIndex);

                    intervalActions.Add(new FuncIntervalAction(() =>
                        {
                            activeLineEngine.StartAnimation(icons, "anticipation");
                            _slotSoundHelper.PlaySound(ReSpinSoundType.FastCashLanding);
                        }
                    ));
                }
            }

            // One shared wait added after all the starts keeps the parallel action alive for one
            // fast cash anticipation duration.
            intervalActions.Add(new EmptyIntervalAction(animDuration));

            return new ParallelInterval(intervalActions);
        }

        private int GetAnimIconDuration(int iconIndex, string nameAction)
        {
            // Expects the icon's first child to be a ControlNode with a state named nameAction.
            // The length of that state's enter action becomes the duration in whole milliseconds.
            var node = (ControlNode)MachineEnvironment.IconModel.Icon(iconIndex).Children.First();
            var stateMachine = node.StateMachine;
            var state = stateMachine.FindStateById(nameAction);
            return (int)state.EnterAction.DurationInMilliseconds;
        }

        protected Vector2D PositionInReels(int reelIndex, int lineIndex)
        {
            return new Vector2D(
                MachineEnvironment.ReelConfig.SymbolSize.X * reelIndex,
                MachineEnvironment.ReelConfig.SymbolSize.Y * lineIndex
            );
        }

        public void UnStickIcons()
        {
            // Exits early when nothing was stuck, leaving the overlay and the animation engine
            // untouched.
            if (!_stickedIcons.Any())
                return;

            _stickyIconsScene.DrawableIcons.Clear();
            _stickyIconsScene.Node.Visible = false;
            _stickyIconsScene.Node.Active = false;

            // The default argument selects engine 5. Its quick-hit icon is reset to "default", its
            // animations are stopped and its sticky entities are removed.
            var activeLineEngine = GetAnimationEngine();

            activeLineEngine.IconModel.Icon(Slot170Constants.QuickHitIconId).Children.FirstOrDefault().PostStateMachineEvent("default");
            activeLineEngine.StopAllAnimations();
            activeLineEngine.EntitiesEngine.RemoveAllStickyIconEntities();

            // Cleared last, so the next respin series starts with no stuck cells.
            _stickedIcons.Clear();
        }

        private ReelEngine GetAnimationEngine(int index = Slot170Constants.AnimEngineIndex)
            => MultiEnviroment.MultiReelEngines.ReelEngines[index];
    }
}
