/*
 * Starts the game in landscape orientation and builds a Slot388Builder around a SlotBootstrapper
 * created from the given Autofac lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot388
{
    public class Slot388MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot388Builder(new SlotBootstrapper(scope));
        }
    }
}
