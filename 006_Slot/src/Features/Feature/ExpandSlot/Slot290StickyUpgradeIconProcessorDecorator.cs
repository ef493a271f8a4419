/*
 * Wraps another sticky icon processor and forwards a position to it only if the position's line
 * falls within the line count that the current expansion mode allows; positions beyond that are
 * skipped with an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.ExpandSlot;

public class Slot290StickyUpgradeIconProcessorDecorator : ISlot290StickyIconProcessor
{
    private readonly Slot290ExpandFeatureConfig _featureConfig;
    private readonly Slot290ReSpinsSlotHolder _slotHolder;
    private readonly ISlot290StickyIconProcessor _decoree;

    public Slot290StickyUpgradeIconProcessorDecorator(Slot290ExpandFeatureConfig featureConfig, Slot290ReSpinsSlotHolder slotHolder, ISlot290StickyIconProcessor decoree)
    {
        _featureConfig = featureConfig;
        _slotHolder = slotHolder;
        _decoree = decoree;
    }

    public Task ProcessIconAsync(Point position, CancellationToken token)
    {
        return GetLine(position) <= _featureConfig.SlotExpansionModeToLineCountMapping[_slotHolder.ExpansionMode]
            ? _decoree.ProcessIconAsync(position, token)
            : Task.CompletedTask;
    }

    private int GetLine(Point position)
    {
        return position.Y + _featureConfig.LineCountPositionOffset;
    }
}
