using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using AspectRatio = Slots.Common.Screen.AspectRatio;
using Slots.Common.Utils;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot
{
    /// <summary>
    /// Fits the slot's scene to a 4:3 screen, where the scene of a wider screen shows too small: the scene moves by
    /// <see cref="Offset4X3"/> and takes the scale <see cref="Scale4X3"/>. A slot that needs it on 3:2 screens too
    /// overrides <see cref="Set3x2AspectRatioScale"/>.
    /// </summary>
    public class ScaleComponent : SlotComponent
    {
        protected readonly DeviceScreen DeviceScreen;
        protected readonly Vector2D Offset4X3;
        protected readonly Vector2D Scale4X3;

        protected TransformModel TransformModel;

        public ScaleComponent(DeviceScreen deviceScreen, Vector2D offset4X3, Vector2D scale4X3)
        {
            DeviceScreen = deviceScreen;
            Offset4X3 = offset4X3;
            Scale4X3 = scale4X3;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            TransformModel = scene.TransformModel;

            var aspectRatio = DeviceScreen.SceneAspectRatio;
            if (aspectRatio == AspectRatio.Aspect4X3)
            {
                Set4x3AspectRatioScale();
            }
            else if (aspectRatio == AspectRatio.Aspect3X2)
            {
                Set3x2AspectRatioScale();
            }
        }

        protected virtual void Set4x3AspectRatioScale()
        {
            TransformModel.Position += Offset4X3;
            TransformModel.Scale = Scale4X3;
        }

        protected virtual void Set3x2AspectRatioScale()
        {
        }
    }
}
