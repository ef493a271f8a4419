/*
 * Builds the Slot411 components by wrapping the given lifetime scope in a SlotBootstrapper, and
 * declares horizontal as the starting orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot411
{
    public class Slot411MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Horizontal;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot411Builder(new SlotBootstrapper(scope));
        }
    }
}
