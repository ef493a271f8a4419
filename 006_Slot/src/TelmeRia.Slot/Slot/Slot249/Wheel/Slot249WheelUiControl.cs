using TelmeRia.Slot.Slot.Slot221.Wheel;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot249.Wheel
{
    /// <summary>
    /// The bonus wheel popup, the Slot221 wheel scene of this slot.
    /// </summary>
    [SlotResource("slot/popups/wheel/scene.object")]
    public class Slot249WheelUiControl : Slot221WheelUiControl
    {
        public Slot249WheelUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }
    }
}
