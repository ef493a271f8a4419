/*
 * Plays one source-to-targets wild placement in three stages, each awaited before the next. First
 * the source icon's transition animation plays, then a particle flies to every target at once,
 * then each target's icon is changed and its transition plays.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;

public class Slot279RandomWildPlacementController
{
    private readonly Slot279ParticlesController _particlesController;
    private readonly IReelEngine _reelEngine;

    public Slot279RandomWildPlacementController(
        Slot279ParticlesController particlesController,
        IReelEngine reelEngine
        )
    {
        _particlesController = particlesController;
        _reelEngine = reelEngine;
    }

    public async Task PlaceAsync(IconIndex sourcePosition, IList<IconIndex> wildIndexes, CancellationToken token)
    {
        await _reelEngine.StartForceStoppedAnimationSafeAsync(sourcePosition, "transition").WithCancellation(token);

        // Flights run concurrently, and all of them must land before any target icon changes.
        await Task.WhenAll(wildIndexes.Select(i => _particlesController.MoveAsync(sourcePosition, i, token)));

        var animTasks = new List<Task>();

        foreach (var index in wildIndexes)
        {
            _reelEngine.SetIconId(index);
            // The token is not passed to each animation; cancellation applies only to the combined
            // wait below.
            animTasks.Add(_reelEngine.StartForceStoppedAnimationSafeAsync(index, "transition"));
        }

        await Task.WhenAll(animTasks).WithCancellation(token);
    }
}
