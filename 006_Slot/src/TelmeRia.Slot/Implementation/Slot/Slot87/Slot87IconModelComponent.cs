using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot87
{
    /// <summary>The icon model of slot 87 (Slot87BuilderModule puts it for the default one): its icons by the default convention.</summary>
    internal class Slot87IconModelComponent : DefaultIconModelComponent
    {
        public Slot87IconModelComponent(ISlotSceneProvider sceneProvider) : base(sceneProvider)
        {
        }
    }
}
