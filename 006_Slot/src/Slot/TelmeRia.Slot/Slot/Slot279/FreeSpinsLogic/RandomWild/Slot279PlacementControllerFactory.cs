/*
 * Creates per-reel random wild placement controllers that all share the one particles controller
 * and reel engine injected here.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot279.FreeSpinsLogic.RandomWild;

public class Slot279PlacementControllerFactory
{
    private readonly Slot279ParticlesController _particlesController;
    private readonly IReelEngine _reelEngine;

    public Slot279PlacementControllerFactory(
        Slot279ParticlesController particlesController,
        IReelEngine reelEngine
        )
    {
        _particlesController = particlesController;
        _reelEngine = reelEngine;
    }

    /// <summary>
    /// Each call returns a new controller; the composite calls this once per super free spins reel.
    /// </summary>
    public Slot279RandomWildPlacementController Create()
    {
        return new Slot279RandomWildPlacementController(_particlesController, _reelEngine);
    }
}
