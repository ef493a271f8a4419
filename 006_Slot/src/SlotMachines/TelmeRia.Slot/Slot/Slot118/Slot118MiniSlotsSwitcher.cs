/*
 * Animates the move between the main slot and five mini-slot widgets. Initialize finds the scene
 * nodes by id and creates an ActionActivator that runs on the game's frame pulse. ReelsEngines and
 * MiniSlotPaytable must be assigned before Initialize, and entry 0 of ReelsEngines is taken as the
 * main engine. SwitchMiniSlot hides the main slot. It then collapses the previous mini-slot back
 * onto its icon on the main reels and expands the next mini-slot. HideLastMiniSlot collapses the
 * last mini-slot and restores the main slot. Both methods replace ActionActivator.Action with a
 * new series. They start it only while the shared cancellation token is not cancelled.
 */
using System.Collections.ObjectModel;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerTickableJackpot;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using System.Threading;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Ext.Actions.Scale;
using Slots.Common.Utils.AnimatePropertyActions;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot118;

internal class Slot118MiniSlotsSwitcher : SlotComponent
{
    /// <summary>
    /// Duration in milliseconds of every move and scale step in the expand and collapse animations.
    /// </summary>
    private const int ScaleMiniSlotDuration = 300;
    /// <summary>
    /// Added to a zone number to get the main-reel icon id that stands for that mini-slot.
    /// GetPosition subtracts 10, so zone 1 gives id 10 and anchor point mspoint0.
    /// </summary>
    private const int MiniSlotIconIdCorrection = 9;
    /// <summary>
    /// Length of the empty pause between the collapse and the closed animation.
    /// </summary>
    private const int AfterCollapsePauseDuration = 500;
    /// <summary>
    /// Scale of a collapsed mini-slot; expanding animates from this value to 1, and collapsing
    /// animates from 1 to this value.
    /// </summary>
    private const float MinimizedMiniSlotScale = 0.31f;

    /// <summary>
    /// Mini-slot widgets slot_1..slot_5, indexed by zone minus one.
    /// </summary>
    private readonly WidgetNode[] _miniSlotsGameComponent = new WidgetNode[5];
    private readonly AbstractNode[] _miniSlotIconsPoints = new AbstractNode[5];
    private WidgetNode _mainSlot;
    private readonly IJackpotComponent _jpPanelComponent;
    private readonly Slot118MiniSlotAnimator _miniSlotAnimator;
    /// <summary>
    /// Shared token taken from the machine environment; when it is cancelled, new animations are
    /// assigned but not started.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Corner anchors for the paytable and the expanded mini-slot. Zones 1–3 start the paytable at
    /// point33, move the mini-slot to point00 and the paytable to point30. Zones 4–5 use point03,
    /// point20 and point00.
    /// </summary>
    private AbstractNode _point00;
    private AbstractNode _point20;
    private AbstractNode _point30;
    private AbstractNode _point03;
    private AbstractNode _point33;
    private ReelEngine _mainSlotReelEngine;
    private ContainerNode _slotScene;
    private SoundPlayerNode _scaleSound;
    /// <summary>
    /// Holds the animation currently running. Each switch overwrites its Action, and the reel
    /// engine component waits on that Action to finish.
    /// </summary>
    public ActionActivator ActionActivator { get; private set; }
    public Slot118DynamicPaytableComponent MiniSlotPaytable { get; set; }
    public ReadOnlyCollection<ReelEngine> ReelsEngines { get; set; }

    public Slot118MiniSlotsSwitcher(IJackpotComponent jpPanelComponent, Slot118MiniSlotAnimator miniSlotAnimator)
    {
        _jpPanelComponent = jpPanelComponent;
        _miniSlotAnimator = miniSlotAnimator;
    }

    public override void Initialize()
    {
        _slotScene = MachineEnvironment.SlotScene;
        _cancellationTokenSource = MachineEnvironment.CancellationTokenSource;

        var scaleSoundNode = MachineEnvironment.SoundsScene.FindById<AbstractNode>("minislot_scale");
        _scaleSound = scaleSoundNode.ExtractSound();

        for (var i = 0; i < _miniSlotsGameComponent.Length; i++)
        {
            _miniSlotsGameComponent[i] = _slotScene.BfSearch<WidgetNode>($"slot_{i + 1}");
            // Every mini-slot starts disabled; the expand and collapse animations switch them on
            // and off.
            _miniSlotsGameComponent[i].Disabled = true;
            _miniSlotIconsPoints[i] = _slotScene.BfSearch($"mspoint{i}");
        }

        _mainSlot = _slotScene.BfSearch<WidgetNode>("slot_0");

        ActionActivator = new ActionActivator(_slotScene.Game.FramePulse);

        _point00 = _slotScene.BfSearch("point00");
        _point20 = _slotScene.BfSearch("point20");
        _point30 = _slotScene.BfSearch("point30");
        _point03 = _slotScene.BfSearch("point03");
        _point33 = _slotScene.BfSearch("point33");

        // Needs ReelsEngines to be set already; index 0 is treated as the main slot's engine from
        // here on.
        _mainSlotReelEngine = ReelsEngines[0];

        MiniSlotPaytable.Initialize(_slotScene, MachineEnvironment.BetManager);
    }

    /// <summary>
    /// When activeZone is 0, the only step before restoring is to reactivate the main engine. When
    /// it is a mini-slot zone different from nextGameZone, that slot is collapsed first. Otherwise
    /// a zero-length action stands in, so the series always has two steps.
    /// </summary>
    public void HideLastMiniSlot(int activeZone, int nextGameZone)
    {
        AbstractIntervalAction miniSlotCollapseAnimation;

        if (activeZone == 0)
        {
            miniSlotCollapseAnimation = new FuncIntervalAction(() =>
            {
                _mainSlotReelEngine.Active = true;
            });
        }
        else if (activeZone != 0 && activeZone != nextGameZone)
        {
            var miniSlotToCollapse = _miniSlotsGameComponent[activeZone - 1];
            var miniSlotFinalPosition = GetPosition(activeZone + MiniSlotIconIdCorrection);

            // Zones 1–3 send the paytable back to point33, and zones 4–5 send it to point03.
            miniSlotCollapseAnimation = activeZone <= 3
                ? GetMiniSlotCollapseAnimation(activeZone, miniSlotToCollapse, miniSlotFinalPosition, _point33)
                : GetMiniSlotCollapseAnimation(activeZone, miniSlotToCollapse, miniSlotFinalPosition, _point03);
        }
        else
        {
            miniSlotCollapseAnimation = new EmptyIntervalAction(0f);
        }

        ActionActivator.Action = new SeriesAction(miniSlotCollapseAnimation,
            new FuncIntervalAction(() =>
            {
                for (var i = 0; i < ReelsEngines.Count; i++)
                {
                    // Leaves exactly engine 0 active, so the active-engine lookup in the reel
                    // engine component then finds zone 0.
                    ReelsEngines[i].Active = i == 0;
                }

                // The main slot's "show" event is posted and awaited before the slot is made
                // active and enabled, and before the jackpot panel is switched on.
                _mainSlot.PostStateMachineEventAndWait("show");
                _mainSlot.Active = true;
                _mainSlot.Disabled = false;
                _jpPanelComponent.SetActive(true);
            }));

        if (!_cancellationTokenSource.IsCancellationRequested)
        {
            ActionActivator.Start();
        }
    }

    /// <summary>
    /// nextGameZone must be 1 to 5, because it indexes the five-widget array and ReelsEngines. The
    /// series runs in this order: hide the main slot, collapse the previous mini-slot, then expand
    /// the next one.
    /// </summary>
    public void SwitchMiniSlot(int activeZone, int nextGameZone)
    {
        AbstractIntervalAction miniSlotCollapseAnimation;

        if (activeZone != 0 && activeZone != nextGameZone)
        {
            var miniSlotToCollapse = _miniSlotsGameComponent[activeZone - 1];
            var miniSlotFinalPosition = GetPosition(activeZone + MiniSlotIconIdCorrection);

            miniSlotCollapseAnimation = activeZone <= 3
                ? GetMiniSlotCollapseAnimation(activeZone, miniSlotToCollapse, miniSlotFinalPosition, _point33)
                : GetMiniSlotCollapseAnimation(activeZone, miniSlotToCollapse, miniSlotFinalPosition, _point03);
        }
        else
        {
            // Coming from the main slot (zone 0), or staying in the same zone, there is nothing to
            // collapse. The jackpot panel is raised to its maximum instead.
            miniSlotCollapseAnimation = new FuncIntervalAction(() =>
            {
                _jpPanelComponent.UpdateJackpotToMax();
            });
        }

        var miniSlotToExpand = _miniSlotsGameComponent[nextGameZone - 1];

        var miniSlotExpandAnimation = nextGameZone <= 3
                ? GetMiniSlotExpandAnimation(nextGameZone, miniSlotToExpand, _point33, _point00, _point30)
                : GetMiniSlotExpandAnimation(nextGameZone, miniSlotToExpand, _point03, _point20, _point00);

        ActionActivator.Action = new SeriesAction(new EmptyIntervalAction(0f),
            new FuncIntervalAction(() =>
            {
                _mainSlot.PostStateMachineEventAndWait("hide");
                _mainSlot.Active = false;
                _mainSlot.Disabled = true;
            }),
            miniSlotCollapseAnimation,
            miniSlotExpandAnimation);
        if (!_cancellationTokenSource.IsCancellationRequested)
        {
            ActionActivator.Start();
        }
    }

    /// <summary>
    /// Takes x from the zone's anchor point and y from the icon's first child, converted from world
    /// space into slot-scene coordinates. It falls back to the anchor's y when that child is null.
    /// Example: zone 2 gives id 11, which reads mspoint1 and icon 11.
    /// </summary>
    private Vector2D GetPosition(int miniSlotIconId)
    {
        var point = _miniSlotIconsPoints[miniSlotIconId - 10];
        var icon = (ContainerNode)_mainSlotReelEngine.IconModel.Icon(miniSlotIconId, false);
        var yPos = icon.Children[0] == null
            ? point.TransformModel.Position.Y
            : _slotScene.CalculateWorldToLocal(icon.Children[0].TransformModel.WorldTransform.Position).Y;

        return new Vector2D(point.TransformModel.Position.X, yPos);
    }

    /// <summary>
    /// The order is: opening animation and loading the mini-slot; then the setup step; then a
    /// parallel move and scale from the icon to full size. After that the main engine is switched
    /// off and the mini-slot's start animation runs.
    /// </summary>
    private SeriesAction GetMiniSlotExpandAnimation(int gameZone, ControlNode scaledMiniSlot, AbstractNode paytableStartPoint, AbstractNode miniSlotFinalPoint, AbstractNode paytableFinalPoint)
    {
        var miniSlotMove = new MoveToObject(scaledMiniSlot, miniSlotFinalPoint) { DurationInMilliseconds = ScaleMiniSlotDuration }
            .WithInterpolateFunction(Vector2D.LinearInterpolation);

        var miniSlotScale = new ScaleAction(scaledMiniSlot, ScaleMiniSlotDuration, new Vector2D(MinimizedMiniSlotScale, MinimizedMiniSlotScale), new Vector2D(1, 1));

        var paytableMove = new MoveToObject(MiniSlotPaytable.Paytable, paytableFinalPoint) { DurationInMilliseconds = ScaleMiniSlotDuration }
            .WithInterpolateFunction(Vector2D.LinearInterpolation);

        return new SeriesAction(
            _miniSlotAnimator.GetSingleMiniSlotOpeningAction(gameZone),
            new FuncIntervalAction(() =>
            {
                _miniSlotAnimator.LoadMiniSlot(gameZone);
            }),
            new FuncIntervalAction(() =>
            {
                // Stopping before playing restarts the sound even if a previous switch left it
                // playing.
                _scaleSound.Stop();
                _scaleSound.Play();

                ReelsEngines[gameZone].Active = true;
                // Both the zone's engine and the main engine are active during the move. The main
                // engine is turned off only after the parallel step ends.
                _mainSlotReelEngine.Active = true;
                _mainSlot.Disabled = true;

                // The widget starts at its icon's spot on the main reels, so the expand grows out
                // of that icon.
                scaledMiniSlot.TransformModel.Position = GetPosition(gameZone + MiniSlotIconIdCorrection);

                // The jackpot panel is 0-based, so zone n shows panel value n-1. The paytable
                // appears at the start anchor before moving to its final point.
                MiniSlotPaytable.ShowPaytable(gameZone, _jpPanelComponent.GetJackpotValue(gameZone - 1), paytableStartPoint.TransformModel.Position);
                scaledMiniSlot.PostStateMachineEvent("show");
                scaledMiniSlot.Active = true;

            }),
            new ParallelInterval(paytableMove, miniSlotMove, miniSlotScale),
            new FuncIntervalAction(() =>
            {
                _mainSlotReelEngine.Active = false;
            }),
            _miniSlotAnimator.GetStartMiniSlotAnimation(gameZone));
    }

    /// <summary>
    /// The main engine is switched on and the sound restarts. The mini-slot then shrinks onto its
    /// icon position while the paytable moves to its corner. Afterwards the paytable hides, the
    /// widget resets to "default" and turns off, and its engine stops. After the pause, the closed
    /// animation runs and the mini-slot is disposed. The main engine stays active when this series
    /// ends.
    /// </summary>
    private SeriesAction GetMiniSlotCollapseAnimation(int gameZone, WidgetNode scaledMiniSlot,
        Vector2D miniSlotFinalPosition, AbstractNode paytableFinalPoint)
    {
        var miniSlotMove = new MoveToPosition(scaledMiniSlot, miniSlotFinalPosition, ScaleMiniSlotDuration)
        .WithInterpolateFunction(Vector2D.LinearInterpolation);

        var miniSlotScale = new ScaleAction(scaledMiniSlot, ScaleMiniSlotDuration, new Vector2D(1, 1), new Vector2D(MinimizedMiniSlotScale, MinimizedMiniSlotScale));

        var paytableMove = new MoveToObject(MiniSlotPaytable.Paytable, paytableFinalPoint) { DurationInMilliseconds = ScaleMiniSlotDuration }
            .WithInterpolateFunction(Vector2D.LinearInterpolation);

        return new SeriesAction(
            new FuncIntervalAction(() =>
            {
                _mainSlotReelEngine.Active = true;

                _scaleSound.Stop();
                _scaleSound.Play();
            }), new ParallelInterval(paytableMove, miniSlotMove, miniSlotScale),
            new FuncIntervalAction(() =>
            {
                MiniSlotPaytable.HidePaytable();
                scaledMiniSlot.PostStateMachineEvent("default");
                scaledMiniSlot.Disabled = true;
                scaledMiniSlot.Active = false;
                ReelsEngines[gameZone].Active = false;
            }),
            new EmptyIntervalAction(AfterCollapsePauseDuration),
            _miniSlotAnimator.GetSingleMiniSlotClosedAction(gameZone),
            new FuncIntervalAction(() =>
            {
                _miniSlotAnimator.DisposeMiniSlot(gameZone);
            })
        );
    }

    /// <summary>
    /// Ends the current action and drops the activator; a later call returns at once on the null
    /// check.
    /// </summary>
    public void Unload()
    {
        if(ActionActivator == null)
            return;
        ActionActivator.Action?.End();
        ActionActivator = null;
    }
}
