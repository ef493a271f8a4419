/*
 * Supplies the game's components builder: the game starts in portrait orientation, and Create
 * wraps the given Autofac lifetime scope in a SlotBootstrapper and hands it to Slot376Builder.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot376
{
    public class Slot376MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot376Builder(new SlotBootstrapper(scope));
        }
    }
}
