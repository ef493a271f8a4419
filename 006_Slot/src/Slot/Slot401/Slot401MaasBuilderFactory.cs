/*
 * Builds the Slot401 component builder by wrapping the given Autofac lifetime scope in a
 * SlotBootstrapper and passing it to a new Slot401Builder, with the game starting in horizontal
 * orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using Newtonsoft.Json;

namespace TelmeRia.Slot.Slot.Slot401
{
    public class Slot401MaasBuilderFactory : IComponentsBuilderFactory
    {
        public Slots.Common.Screen.GameOrientation InitialOrientation => Slots.Common.Screen.GameOrientation.HorizontalScreen;

        public Factory.Components.ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            var bootstrapper = new Factory.Components.SlotBootstrapper(scope);
            return new Factory.Components.Slot401Builder(bootstrapper);
        }
    }
}
