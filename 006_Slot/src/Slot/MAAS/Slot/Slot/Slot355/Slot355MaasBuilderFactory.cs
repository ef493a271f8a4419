/*
 * Supplies this slot's components builder and fixes its starting orientation to landscape. It
 * wraps the given Autofac lifetime scope in a SlotBootstrapper and hands that to Slot355Builder.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot355
{
    public class Slot355MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot355Builder(new SlotBootstrapper(scope));
        }
    }
}
