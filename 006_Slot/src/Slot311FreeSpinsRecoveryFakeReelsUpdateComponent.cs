/*
 * Refreshes the fake reels whenever general free spins start or stop, so the fake strips follow
 * the switch between the regular and free-spins sets. The handlers are attached in Initialize but
 * detached in Unsubscribe. Because of this, each Initialize needs a matching Unsubscribe to keep
 * exactly one handler per event.
 */
using TelmeRia.Shared.Slot.FakeReels; 
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels.Component
{
    public class Slot311FreeSpinsRecoveryFakeReelsUpdateComponent : SlotComponent
    {
        private readonly IFakeReelsController _fakeReelsController;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot311FreeSpinsRecoveryFakeReelsUpdateComponent(IFakeReelsController fakeReelsController, ISlotStateProvider slotStateProvider)
        {
            _fakeReelsController = fakeReelsController;
            _slotStateProvider = slotStateProvider;
        }
        
        public override void Initialize()
        {
            base.Initialize();

            _slotStateProvider.StartGeneralFreeSpins += UpdateFakeReels;
            _slotStateProvider.StopGeneralFreeSpins += UpdateFakeReels;
        }

        public override void Unsubscribe()
        {
            // Detaches in the reverse of the attach order, before base.Unsubscribe runs.
            _slotStateProvider.StopGeneralFreeSpins -= UpdateFakeReels;
            _slotStateProvider.StartGeneralFreeSpins -= UpdateFakeReels;
            base.Unsubscribe();
        }

        /// <summary>
        /// The response argument is not used; both events trigger the same full refresh.
        /// </summary>
        private void UpdateFakeReels(SpinResponse response)
        {
            _fakeReelsController.UpdateFakeReels();
        }
    }
}
