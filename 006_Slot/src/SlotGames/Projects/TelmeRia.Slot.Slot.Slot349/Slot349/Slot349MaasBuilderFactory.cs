/*
 * Creates this game's component builder by wrapping the given Autofac lifetime scope in a
 * SlotBootstrapper for a Slot349Builder; the game starts in landscape orientation.
 */
namespace TelmeRia.Slot.Slot.Slot349
{
    using Autofac;
    using TelmeRia.Slot.Factory;
    using TelmeRia.Slot.Factory.Components;
    using Slots.Common.Screen;

    public class Slot349MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot349Builder(new SlotBootstrapper(scope));
        }
    }
}
