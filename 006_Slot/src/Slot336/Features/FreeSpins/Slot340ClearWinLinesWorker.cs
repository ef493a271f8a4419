using Monosyne;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot400.WinLines;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins;

/// <summary>
/// Clears the win lines of the free spins slot as the free spins begin (as slot 400's worker does).
/// </summary>
public class Slot340ClearWinLinesWorker : Slot400ClearWinLinesWorker
{
    public Slot340ClearWinLinesWorker(IFramePulse framePulse, IMultiEngineReelsLinesObject lineRenderer, Slot336SwitcherConfig slotSwitcher)
        : base(framePulse, lineRenderer, slotSwitcher)
    {
    }
}
