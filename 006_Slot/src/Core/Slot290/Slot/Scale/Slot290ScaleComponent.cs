/*
 * Scale component whose 3:2 layout reuses the 4:3 offset and scale.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot290.Slot
{
    [UsedImplicitly]
    public class Slot290ScaleComponent : ScaleComponent
    {
        public Slot290ScaleComponent(
            DeviceScreen deviceScreen,
            Vector2D offset4X3,
            Vector2D scale4X3) :
            base(deviceScreen, offset4X3, scale4X3)
        {
        }

        protected override void Set3x2AspectRatioScale()
        {
            // The offset is added to the current position rather than assigned, so the result
            // depends on where the transform already is.
            TransformModel.Position += Offset4X3;
            TransformModel.Scale = Scale4X3;
        }
    }
}
