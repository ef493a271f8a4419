/*
 * Slot parameters: free-spin footer, global provider factory, no scatter icons and a separated
 * resource naming convention.
 */
using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot275;

internal class Slot275SlotParams : DefaultGraphicsSlotParams
{
    public Slot275SlotParams()
    {
        FooterType = FooterType.FreeSpin;
        UseGlobalProviderFactory = true;

        // The inner list has capacity 2 but no items, so ScatterIcons starts empty.
        ScatterIcons = new List<IconDescr>(new List<IconDescr>(2));
    }

    public override IResourceNameConvention CreateResourceConvention()
    {
        return new SeparatedResourceNameConvention();
    }
}
