/*
 * Supplies the landscape start orientation and, given a dependency-injection lifetime scope,
 * creates the component builder for slot 390 around a bootstrapper for that scope.
 */
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;
using Autofac;

namespace TelmeRia.Slot.Slot.Slot390
{
    public class Slot390MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot390Builder(new SlotBootstrapper(scope));
        }
    }
}
