using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature.Processor;

public class Slot320StickyIconProcessorHideEngineIconDecorator : ISlot290StickyIconProcessor
{
    private readonly ISlot320StickyIconConfig _stickyIconConfig;
    private readonly IMultiReelEngine _multiReelEngine;
    private readonly ISlot290StickyIconProcessor _decoreeProcessor;

    public Slot320StickyIconProcessorHideEngineIconDecorator(ISlot320StickyIconConfig stickyIconConfig, 
        IMultiReelEngine multiReelEngine, ISlot290StickyIconProcessor decoreeProcessor)
    {
        _stickyIconConfig = stickyIconConfig;
        _multiReelEngine = multiReelEngine;
        _decoreeProcessor = decoreeProcessor;
    }

    public async Task ProcessIconAsync(Point position, CancellationToken token)
    {
        // The wrapped processor runs first, so the overlay exists before the engine icon is
        // hidden.
        await _decoreeProcessor.ProcessIconAsync(position, token);
        // Row 0 maps to engine 1; this matches the action provider, which passes engineIndex - 1
        // as the row.
        var engine = _multiReelEngine.ReelEngines[position.Y + 1];
        var entity = engine.GetStopedEntity(position.X, 0);
        // Changes the drawable of the entity that is already shown; it is skipped when no stopped
        // entity exists.
        entity?.Set(engine.EntityComponents.DrawableIndex, _stickyIconConfig.EmptyIcon);
        // Also overwrites the engine's icon id, so later reads of this cell see the empty icon
        // too.
        engine.ForceSetIconId(position.X, 0, _stickyIconConfig.EmptyIcon);
    }
}
