/*
 * Subscribes to the slot state provider's StartGeneralFreeSpins event and, each time it fires, has
 * the fake reels controller load the free-spin strips into every engine's icon enumerator.
 * Initialize attaches the handler and Unsubscribe detaches it.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot377.FakeReels;

public class Slot377FreeSpinsRecoveryFakeReelsUpdateComponent : SlotComponent
{
    private readonly ISlot377MultiEngineFakeReelsController _fakeReelsController;
    private readonly ISlotStateProvider _slotStateProvider;

    public Slot377FreeSpinsRecoveryFakeReelsUpdateComponent(ISlot377MultiEngineFakeReelsController fakeReelsController,
        ISlotStateProvider slotStateProvider)
    {
        _fakeReelsController = fakeReelsController;
        _slotStateProvider = slotStateProvider;
    }

    public override void Initialize()
    {
        base.Initialize();
        _slotStateProvider.StartGeneralFreeSpins += UpdateFakeReels;
    }

    public override void Unsubscribe()
    {
        _slotStateProvider.StartGeneralFreeSpins -= UpdateFakeReels;
        base.Unsubscribe();
    }

    private void UpdateFakeReels(SpinResponse response)
    {
        // The spin response is not read; the controller takes the strips from config by engine
        // index alone.
        _fakeReelsController.SetFreeSpinFakeReels();
    }
}
