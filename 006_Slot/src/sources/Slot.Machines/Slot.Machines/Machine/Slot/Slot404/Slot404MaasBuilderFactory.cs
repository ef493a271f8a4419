/*
 * Supplies the Slot404 component builder for a container scope. It fixes landscape as the starting
 * orientation and wraps the scope in the SlotBootstrapper that Slot404Builder receives.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Assets;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot404
{
    public class Slot404MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;
        
        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot404Builder(new SlotBootstrapper(scope));
        }
    }
}
