/*
 * Creates sticky icon controls by passing the cancellation token to the control factory's
 * asynchronous create-and-initialize call.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature;

public class Slot320StickyIconFactory
{
    private readonly ISlotUiControlFactory _controlFactory;

    public Slot320StickyIconFactory(ISlotUiControlFactory controlFactory)
    {
        _controlFactory = controlFactory;
    }

    public async Task<Slot320StickyIconUIControl> CreateIconAsync(CancellationToken token)
    {
        return await _controlFactory.CreateAndInitializeAsync<Slot320StickyIconUIControl>(token);
    }
}
