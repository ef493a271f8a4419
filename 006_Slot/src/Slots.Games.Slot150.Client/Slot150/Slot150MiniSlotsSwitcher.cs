/*
 * Moves play between the main slot (zone 0) and five mini slots (zones 1 to 5) by running
 * scale-and-move animations on one ActionActivator, whose action each call replaces. A mini slot
 * expands from its icon on the main reels into full view while its paytable slides into place, and
 * on collapse both shrink back toward that icon. Zone n uses the scene object slot_n and the reel
 * engine at index n; engine 0 is the main slot. ReelsEngines and MiniSlotPaytable must be set
 * before Initialize, and the animator builds and releases the mini-slot scene in step with these
 * animations.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Slots.Common.Utils.AnimatePropertyActions;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Slot.Slot118;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150MiniSlotsSwitcher : SlotComponent
    {
        private const int ScaleMiniSlotDuration = 300;
        /// <summary>
        /// Icon id equals zone plus 9, so zones 1 to 5 map to icon ids 10 to 14.
        /// </summary>
        private const int MiniSlotIconIdCorrection = 9;
        private const int AfterCollapsePauseDuration = 500;

        /// <summary>
        /// Indexed by zone minus 1: slot_1 is at index 0.
        /// </summary>
        private readonly WidgetNode[] _miniSlotsSceneObject = new WidgetNode[5];
        /// <summary>
        /// Indexed by icon id minus 10, so icon 10 uses mspoint0.
        /// </summary>
        private readonly AbstractNode[] _miniSlotIconsPoints = new AbstractNode[5];

        /// <summary>
        /// Size of a collapsed mini slot; expanding scales from 0.31 to 1 and collapsing scales
        /// back.
        /// </summary>
        private const float MinimizedMiniSlotScale = 0.31f;

        private readonly IJackpotComponent _jpPanelComponent;
        private readonly Slot150MiniSlotAnimatorComponent _miniSlotAnimator;
        private CancellationTokenSource _cancellationTokenSource;

        private WidgetNode _mainSlot;
        private AbstractNode _point00;
        private AbstractNode _point30;
        private AbstractNode _point33;

        private ReelEngine _mainSlotReelEngine;
        private SoundPlayerNode _scaleSound;

        public ActionActivator ActionActivator { get; private set; }
        public Slot118DynamicPaytableComponent MiniSlotPaytable { get; set; }
        public ReadOnlyCollection<ReelEngine> ReelsEngines { get; set; }

        public Slot150MiniSlotsSwitcher(IJackpotComponent jpPanelComponent, Slot150MiniSlotAnimatorComponent miniSlotAnimator
        )
        {
            _jpPanelComponent = jpPanelComponent;
            _miniSlotAnimator = miniSlotAnimator;
        }

        public override void Initialize()
        {
            var scene = MachineEnvironment.SlotScene;
            _cancellationTokenSource = MachineEnvironment.CancellationTokenSource;
            _scaleSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("minislot_scale").ExtractSound();
            // Every mini slot starts disabled and is enabled only through the expand sequence.
            for (var i = 0; i < _miniSlotsSceneObject.Count(); i++)
            {
                _miniSlotsSceneObject[i] = scene.BfSearch<WidgetNode>($"slot_{i + 1}");
                _miniSlotsSceneObject[i].Disabled = true;
                _miniSlotIconsPoints[i] = scene.BfSearch($"mspoint{i}");
            }

            _mainSlot = scene.BfSearch<WidgetNode>("slot_0");
            // The activator is driven by the game's frame pulse, which advances the animations
            // below.
            ActionActivator = new ActionActivator(scene.Game.FramePulse);

            _point00 = scene.BfSearch("point00");
            _point30 = scene.BfSearch("point30");
            _point33 = scene.BfSearch("point33");

            // Index 0 of ReelsEngines is the main slot's engine.
            _mainSlotReelEngine = ReelsEngines[0];
            MiniSlotPaytable.Initialize(scene, MachineEnvironment.BetManager);
        }

        public void HideLastMiniSlot(int activeZone, int nextGameZone)
        {
            AbstractIntervalAction collapseAction;
            // Zone 0 means the main slot is already in view, so only its engine is reactivated; an
            // active zone equal to the next zone has nothing to collapse.
            if (activeZone == 0)
            {
                collapseAction = new FuncIntervalAction(
                     () => { _mainSlotReelEngine.Active = true; }
                );
            }
            else if (activeZone != 0 && activeZone != nextGameZone)
            {
                // Example: active zone 2 collapses slot_2 toward the position of icon 11.
                var scaledMiniSlot = _miniSlotsSceneObject[activeZone - 1];
                var miniSlotFinalPosition = GetPosition(activeZone + MiniSlotIconIdCorrection);
                collapseAction = GetMiniSlotCollapseAnimation(activeZone, scaledMiniSlot, miniSlotFinalPosition, _point33);
            }
            else
            {
                collapseAction = new EmptyIntervalAction();
            }

            // Whichever branch ran, the final step leaves only engine 0 active, shows and enables
            // the main slot, and reactivates the jackpot panel.
            ActionActivator.Action = new SeriesAction(
                collapseAction,
                new FuncIntervalAction(() =>
                {
                    //Restore active state to all of reels engines
                    for (var i = 0; i < ReelsEngines.Count; i++)
                    {
                        ReelsEngines[i].Active = i == 0;
                    }

                    _mainSlot.PostStateMachineEventAndWait("show");
                    _mainSlot.Active = true;
                    _mainSlot.Disabled = false;
                    _jpPanelComponent.SetActive(true);
                }));
            // When cancellation is requested the action is assigned but never started.
            if (!_cancellationTokenSource.IsCancellationRequested)
            {
                ActionActivator.Start();
            }
        }

        public void SwitchMiniSlot(int activeZone, int nextGameZone)
        {
            AbstractIntervalAction collapseAction;
            // A running mini slot other than the target is collapsed first; otherwise the jackpot
            // panel is raised to its maximum instead.
            if (activeZone != 0 && activeZone != nextGameZone)
            {
                var scaledMiniSlot = _miniSlotsSceneObject[activeZone - 1];
                var miniSlotFinalPosition = GetPosition(activeZone + MiniSlotIconIdCorrection);
                collapseAction = GetMiniSlotCollapseAnimation(activeZone, scaledMiniSlot, miniSlotFinalPosition, _point33);
            }
            else
            {
                collapseAction = new FuncIntervalAction(() => { _jpPanelComponent.UpdateJackpotToMax(); }, true);
            }

            // nextGameZone must be between 1 and 5 to index the five slot objects.
            var miniSlot = _miniSlotsSceneObject[nextGameZone - 1];
            var miniSlotExpandAnimation = GetMiniSlotExpandAnimation(nextGameZone, miniSlot, _point33, _point00,
                _point30);

            // The main slot is hidden and disabled before any collapse or expand runs. Example:
            // from zone 2 to zone 4, slot_2 shrinks toward icon 11, then slot_4 grows from icon
            // 13.
            ActionActivator.Action = new SeriesAction(
                new EmptyIntervalAction(),
                new FuncIntervalAction(() =>
                {
                    _mainSlot.PostStateMachineEventAndWait("hide");
                    _mainSlot.Active = false;
                    _mainSlot.Disabled = true;
                }),
                collapseAction,
                miniSlotExpandAnimation);

            if (!_cancellationTokenSource.IsCancellationRequested)
            {
                ActionActivator.Start();
            }
        }

        private Vector2D GetPosition(int miniSlotIconId)
        {
            // Example: icon id 12 (zone 3) uses mspoint2.
            var miniSlotIconPoint = _miniSlotIconsPoints[miniSlotIconId - 10];
            var miniSlotSymbol = _mainSlotReelEngine.IconModel.Icon(miniSlotIconId, false).Children[0];

            // Y comes from the icon's first child on the reels, converted to scene-local space, so
            // the mini slot lines up with where the icon sits now; X always comes from the fixed
            // point.
            var iconNodePosY = miniSlotSymbol != null
                ? MachineEnvironment.SlotScene.CalculateWorldToLocal(miniSlotSymbol.TransformModel.WorldTransform.Position).Y
                : miniSlotIconPoint.TransformModel.Position.Y;


            return new Vector2D(miniSlotIconPoint.TransformModel.Position.X, iconNodePosY);
        }

        private SeriesAction GetMiniSlotExpandAnimation(int gameZone, ControlNode scaledMiniSlot, AbstractNode paytableStartPoint,
            AbstractNode miniSlotFinalPoint, AbstractNode paytableFinalPoint)
        {
            var miniSlotScale = new ScaleAction(scaledMiniSlot, ScaleMiniSlotDuration, new Vector2D(MinimizedMiniSlotScale, MinimizedMiniSlotScale),
                 new Vector2D(1, 1));
            var miniSlotMoveToCell = new MoveToObject(scaledMiniSlot, miniSlotFinalPoint)
            {
                DurationInMilliseconds = ScaleMiniSlotDuration
            }.WithInterpolateFunction(Vector2D.LinearInterpolation);
            var paytableMoveToCell = new MoveToObject(MiniSlotPaytable.Paytable, paytableFinalPoint)
            {
                DurationInMilliseconds = ScaleMiniSlotDuration
            }.WithInterpolateFunction(Vector2D.LinearInterpolation);
            // LoadMiniSlot runs before the start animation that reads the mini-slot scene. The
            // slot is placed on its icon and shown before it grows and moves to point00 while the
            // paytable slides from point33 to point30.
            return new SeriesAction(
                _miniSlotAnimator.GetSingleMiniSlotOpeningAction(gameZone),
                new FuncIntervalAction(
                    () => { _miniSlotAnimator.LoadMiniSlot(gameZone); }
                ),
                new FuncIntervalAction(() =>
                {
                    // Stopping before playing restarts the scale sound even if it is still
                    // running.
                    _scaleSound.Stop();
                    _scaleSound.Play();
                    //Activate engine that belong to active mini slot
                    ReelsEngines[gameZone].Active = true;
                    // The main engine stays active during the expansion and is switched off only
                    // after the move and scale finish.
                    _mainSlotReelEngine.Active = true;
                    _mainSlot.Disabled = true;
                    scaledMiniSlot.TransformModel.Position = GetPosition(gameZone + MiniSlotIconIdCorrection);
                    MiniSlotPaytable.ShowPaytable(gameZone, _jpPanelComponent.GetJackpotValue(gameZone - 1), paytableStartPoint.TransformModel.Position);
                    scaledMiniSlot.PostStateMachineEvent("show");
                    scaledMiniSlot.Active = true;
                }),
                new ParallelInterval(
                    paytableMoveToCell,
                    miniSlotMoveToCell,
                    miniSlotScale
                ),
                new FuncIntervalAction(
                    () => { _mainSlotReelEngine.Active = false; }
                ),
                GetJackpotTopPanelAnimAction(gameZone, "active_top"),
                _miniSlotAnimator.GetStartMiniSlotAnimation(gameZone)
            );
        }

        private SeriesAction GetMiniSlotCollapseAnimation(int gameZone, WidgetNode scaledMiniSlot, Vector2D miniSlotFinalPosition, AbstractNode paytableFinalPoint)
        {
            var moveToPos = new MoveToPosition(scaledMiniSlot, miniSlotFinalPosition, ScaleMiniSlotDuration).WithInterpolateFunction(Vector2D.LinearInterpolation);
            var scale = new ScaleAction(scaledMiniSlot, ScaleMiniSlotDuration, new Vector2D(1f, 1f),
                new Vector2D(MinimizedMiniSlotScale, MinimizedMiniSlotScale));

            var moveToOpen = new MoveToObject(MiniSlotPaytable.Paytable, paytableFinalPoint)
            {
                DurationInMilliseconds = ScaleMiniSlotDuration
            }.WithInterpolateFunction(Vector2D.LinearInterpolation);
            // The main engine is reactivated at once so it runs while the mini slot shrinks toward
            // its icon and the paytable moves to point33.
            return new SeriesAction(
                new FuncIntervalAction(() =>
                {
                    _mainSlotReelEngine.Active = true;
                    _scaleSound.Stop();
                    _scaleSound.Play();
                }),
                new ParallelInterval(
                    moveToOpen,
                    moveToPos,
                    scale
                ),
                new FuncIntervalAction(() =>
                {
                    // Once the animation finishes, the mini slot is reset to its default state,
                    // disabled and hidden, and its engine is switched off.
                    MiniSlotPaytable.HidePaytable();
                    scaledMiniSlot.PostStateMachineEvent("default");
                    scaledMiniSlot.Disabled = true;
                    scaledMiniSlot.Active = false;
                    ReelsEngines[gameZone].Active = false;
                }),
                 GetJackpotTopPanelAnimAction(gameZone, "default"),
                new EmptyIntervalAction(AfterCollapsePauseDuration),
                _miniSlotAnimator.GetSingleMiniSlotClosedAction(gameZone),
                new FuncIntervalAction(() =>
                {
                    // The mini-slot scene is released last, after the pause and the closing hook.
                    _miniSlotAnimator.DisposeMiniSlot(gameZone);
                })
            );
        }

        private FuncIntervalAction GetJackpotTopPanelAnimAction(int gameZone, string animName)
        {
            return new FuncIntervalAction(() =>
            {
                // The index is computed when the action runs; both the rotator node and its _top
                // node get the same state event.
                var jackpotItemIndex = GetJackpotItemIndex(gameZone);

                var multiworldJackpotRotator = MachineEnvironment.SlotScene.FindById($"jackpot_{jackpotItemIndex}");
                var multiworldJackpot = MachineEnvironment.SlotScene.FindById($"jackpot_{jackpotItemIndex}_top");

                multiworldJackpotRotator.PostStateMachineEvent(animName);
                multiworldJackpot.PostStateMachineEvent(animName);
            });
        }

        private int GetJackpotItemIndex(int gameZone)
        {
            // Zone 1 maps to jackpot_4 and zone 5 to jackpot_8.
            return gameZone + 3;
        }

        /// <summary>
        /// Clean all used resources
        /// </summary>
        public void Unload()
        {
            // After the first call the activator is null, so later calls return early.
            if (ActionActivator == null)
            {
                return;
            }

            // Ends any running animation before the activator is dropped.
            ActionActivator.Action?.End();
            ActionActivator = null;
        }
    }
}
