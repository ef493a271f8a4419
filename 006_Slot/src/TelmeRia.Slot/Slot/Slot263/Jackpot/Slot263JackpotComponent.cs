/*
 * Hooks a jackpot controller into the slot component lifecycle. It sets the controller up on
 * Initialize and refreshes the jackpot values on every BetChanged message, because shown values
 * scale with the bet.
 */
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot263.Jackpot
{
    internal class Slot263JackpotComponent : ListenerSlotComponent, IListener<BetChanged>
    {
        private readonly ISlot263JackpotController _controller;

        public Slot263JackpotComponent(ISlot263JackpotController controller)
        {
            _controller = controller;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            _controller.Initialize();
        }

        public void Handle(BetChanged message)
        {
            _controller.Update();
        }
    }
}
