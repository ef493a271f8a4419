/*
 * Reports a landscape start orientation and creates a Slot383Builder over a SlotBootstrapper built
 * from the given Autofac lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot383
{
    public class Slot383MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot383Builder(new SlotBootstrapper(scope));
        }
    }
}
