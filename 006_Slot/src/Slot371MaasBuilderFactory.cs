/*
 * Starts the game in landscape orientation and builds this slot's components builder from a
 * bootstrapper that wraps the given Autofac lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot371
{
    public class Slot371MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot371Builder(new SlotBootstrapper(scope));
        }
    }
}
