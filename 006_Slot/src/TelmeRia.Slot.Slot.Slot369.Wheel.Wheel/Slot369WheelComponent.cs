/*
 * Slot component whose Initialize first sets up the wheel facade and then starts it spinning in
 * its idle loop.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.Wheel
{
    public class Slot369WheelComponent : SlotComponent
    {
        private readonly Slot369WheelControllerFacade _controller;

        public Slot369WheelComponent(Slot369WheelControllerFacade controller)
        {
            _controller = controller;
        }

        public override void Initialize()
        {
            _controller.Initialize();
            _controller.StartRotating();
        }
    }
}
