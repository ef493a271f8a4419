/*
 * Builds this slot's components through a Slot361Builder wrapped around a bootstrapper for the
 * given Autofac lifetime scope, and starts in vertical orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot361
{
    public class Slot361MaasBuilderFactory : IComponentsBuilderFactory
    {
        public ICommonComponentsBuilder Create(ILifetimeScope scope) => new Slot361Builder(new SlotBootstrapper(scope));
        public GameOrientation InitialOrientation => GameOrientation.Vertical;
    }
}
