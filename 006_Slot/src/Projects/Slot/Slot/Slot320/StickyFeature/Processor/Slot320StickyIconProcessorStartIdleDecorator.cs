/*
 * Wraps a sticky icon processor and, once it finishes, posts the "static" state-machine event to
 * the icon stored at that position.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature.Processor;

public class Slot320StickyIconProcessorStartIdleDecorator : ISlot290StickyIconProcessor
{
    private readonly ISlot290StickyIconProcessor _decoreeProcessor;
    private readonly Slot320StickyIconsHolder _iconHolder;

    public Slot320StickyIconProcessorStartIdleDecorator(ISlot290StickyIconProcessor decoreeProcessor, Slot320StickyIconsHolder iconHolder)
    {
        _decoreeProcessor = decoreeProcessor;
        _iconHolder = iconHolder;
    }

    public async Task ProcessIconAsync(Point position, CancellationToken token)
    {
        await _decoreeProcessor.ProcessIconAsync(position, token);
        // Needs an icon at this position in the holder; GetIcon returns null when the position has
        // none.
        _iconHolder.GetIcon(position).Node.PostStateMachineEvent("static");
    }
}
