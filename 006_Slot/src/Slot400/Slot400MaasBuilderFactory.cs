/*
 * Supplies the Slot400 game builder, starting in portrait orientation and creating a
 * Slot400Builder over a SlotBootstrapper for the given lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot400
{
    public class Slot400MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot400Builder(new SlotBootstrapper(scope));
        }
    }
}
