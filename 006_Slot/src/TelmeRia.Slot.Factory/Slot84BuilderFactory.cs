using Autofac;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Factory
{
    /// <summary>Machine 84's components builder on a new slot bootstrapper over the scope it opens in.</summary>
    public class Slot84BuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => default(GameOrientation);

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot84Builder(new SlotBootstrapper(scope));
        }
    }
}
