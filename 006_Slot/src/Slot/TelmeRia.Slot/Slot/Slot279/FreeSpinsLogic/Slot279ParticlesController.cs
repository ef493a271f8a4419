/*
 * Flies a particle between two reel cells. Each MoveAsync creates a fresh Slot279FreeSpinsParticle
 * and places it at the centre of the source icon inside the particles_holder node. It then
 * animates the particle along a curved path to the centre of the target icon over FlyDuration,
 * then hides and frees it.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic;

public class Slot279ParticlesController
{
    /// <summary>
    /// Passed to WithDuration for every flight, so each particle takes the same time whatever the
    /// distance.
    /// </summary>
    private const int FlyDuration = 1000;

    private readonly IRhombusReelEngine _reelEngine;
    private readonly ISlotUiControlFactory _controlFactory;
    private readonly IFramePulse _framePulse;
    private readonly Lazy<ContainerNode> _particleHolder;

    public Slot279ParticlesController(
        ISlotSceneProvider sceneProvider,
        IRhombusReelEngine reelEngine,
        ISlotUiControlFactory controlFactory,
        IFramePulse framePulse)
    {
        _reelEngine = reelEngine;
        _controlFactory = controlFactory;
        _framePulse = framePulse;

        // The holder is looked up on the first flight rather than at construction.
        _particleHolder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("particles_holder"));
    }

    public async Task MoveAsync(IconIndex sourceIndex, IconIndex targetIndex, CancellationToken token)
    {
        var particle = await _controlFactory.CreateAndInitializeAsync<Slot279FreeSpinsParticle>(token);

        _particleHolder.Value.AddChild(particle);
        // Set before Show to the same point the move action starts from, using the icon's middle
        // offset so the particle sits at the cell centre.
        particle.TransformModel.Position = _reelEngine.GetIconPositionOnReels(sourceIndex) + _reelEngine.GetIconMiddlePositionOffset();

        particle.Show();
        await _framePulse.StartActionAsync(GetMoveAction(sourceIndex, targetIndex, particle), token);
        particle.Hide();
        _particleHolder.Value.RemoveChild(particle, ComponentRemoveMode.Free);

    }

    private Monosyne.Actions.Interval.AbstractIntervalAction GetMoveAction(IconIndex sourceIndex, IconIndex targetIndex, AbstractNode particle)
    {
        // Both ends add the same middle offset, so the path runs centre to centre.
        var startPosition = _reelEngine.GetIconPositionOnReels(sourceIndex) + _reelEngine.GetIconMiddlePositionOffset();
        var endPosition = _reelEngine.GetIconPositionOnReels(targetIndex) + _reelEngine.GetIconMiddlePositionOffset();

        return new Monosyne.Actions.Interval.InterpolateIntervalAction<Vector2D>()
            .WithAction(v => particle.TransformModel.Position = v)
            .WithInterpolateFunction(Interpolate)
            .WithValues(startPosition, endPosition)
            .WithDuration(FlyDuration);
    }

    private Vector2D Interpolate(Vector2D src, Vector2D dest, float amount)
    {
        // Control points sit at y = 0, directly above or below the source and target X. Treating
        // the arguments as start, two controls and end, src (100, 300) to dest (400, 500) passes
        // (250, 100) at amount 0.5, bowing toward y = 0.
        return Vector2D.CubicBezierInterpolation(src, new Vector2D(src.X, 0), new Vector2D(dest.X, 0), dest, amount);
    }
}
