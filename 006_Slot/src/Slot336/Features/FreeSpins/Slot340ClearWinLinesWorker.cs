using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;

/// <summary>
/// Clears the win lines of the slot as the free spins begin (as slot 400's worker does; slot 340 has one reel engine,
/// its free spins play on it, so its lines are the ones cleared).
/// </summary>
public class Slot340ClearWinLinesWorker : IWorker
{
    private readonly IFramePulse _framePulse;
    private readonly IReelsLinesObject _lineRenderer;

    public Slot340ClearWinLinesWorker(IFramePulse framePulse, IReelsLinesObject lineRenderer)
    {
        _framePulse = framePulse;
        _lineRenderer = lineRenderer;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
        return _framePulse.StartActionSafeAsync(new ClearLinesAction(_lineRenderer), token);
    }
}
