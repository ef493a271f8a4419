/*
 * Refreshes the fake reels once during component initialization, so they are set from the start
 * rather than waiting for the first exit from the request state.
 */
using TelmeRia.Shared.Slot.FakeReels; 
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels.Component
{
    public class Slot311FakeReelsInitGameUpdateComponent : SlotComponent
    {
        private readonly IFakeReelsController _fakeReelsController;
        
        public Slot311FakeReelsInitGameUpdateComponent(IFakeReelsController fakeReelsController)
        {
            _fakeReelsController = fakeReelsController;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize so the base component setup is finished before the
            // controller is asked to rebuild the reels.
            SetupFakeReels();
        }

        private void SetupFakeReels()
        {
            _fakeReelsController.UpdateFakeReels();
        }
    }
}
