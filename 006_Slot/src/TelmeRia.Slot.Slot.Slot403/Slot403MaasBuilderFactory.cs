/*
 * Creates the Slot403 component builder by wrapping the Autofac lifetime scope in a
 * SlotBootstrapper and passing it to a new Slot403Builder, with the game starting in horizontal
 * orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;

namespace TelmeRia.Slot.Slot.Slot403
{
    public class Slot403MaasBuilderFactory : IComponentsBuilderFactory
    {
        public Slots.Common.Screen.GameOrientation InitialOrientation => Slots.Common.Screen.GameOrientation.HorizontalScreen;

        public Factory.Components.ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            var bootstrapper = new Factory.Components.SlotBootstrapper(scope);
            return new Factory.Components.Slot403Builder(bootstrapper);
        }
    }
}
