/*
 * Supplies portrait as the starting orientation, and on each Create call wraps the given lifetime
 * scope in a new SlotBootstrapper and hands it to a new Slot354Builder.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot354
{
    public class Slot354MaasBuilderFactory: IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            var bootstrapper = new SlotBootstrapper(scope);
            return new Slot354Builder(bootstrapper);
        }
    }
}
