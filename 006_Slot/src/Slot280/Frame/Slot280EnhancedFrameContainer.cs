/*
 * Routes each frame node to the per-mode container whose Mode matches, and clears all mode
 * containers together.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot280.Frame;

internal class Slot280EnhancedFrameContainer
{
    private readonly IEnumerable<Slot280EnhancedFrameModeContainer> _containers;

    public Slot280EnhancedFrameContainer(IEnumerable<Slot280EnhancedFrameModeContainer> containers)
    {
        _containers = containers;
    }

    public void Add(Slot280GameMode mode, int slotIndex, AbstractNode node)
    {
        // First throws InvalidOperationException when no container has the mode. If several
        // containers share a mode, the first one receives the node.
        _containers
            .First(c => c.Mode == mode)
            .Add(slotIndex, node);
    }
    
    public void ClearAll()
    {
        foreach (var modeContainer in _containers)
        {
            modeContainer.ClearAll();
        }
    }
}
