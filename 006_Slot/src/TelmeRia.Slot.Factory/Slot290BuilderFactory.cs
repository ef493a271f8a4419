using Autofac;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Factory
{
    /// <summary>Machine 290's components builder on a new slot bootstrapper over the scope it opens in (a portrait slot: its footer is the portrait one).</summary>
    public class Slot290BuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot290Builder(new SlotBootstrapper(scope));
        }
    }
}
