/*
 * Gives the game the default GameOrientation and builds its components through a Slot336Builder
 * over a SlotBootstrapper that wraps the given Autofac scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot336
{
    public class Slot336MaasBuilderFactory: IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => default(GameOrientation);

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot336Builder(new SlotBootstrapper(scope));
        }
    }
}
