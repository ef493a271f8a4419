using Autofac;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Factory
{
    /// <summary>Machine 82's components builder on a new slot bootstrapper over the scope it opens in.</summary>
    public class Slot82BuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => default(GameOrientation);

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot82Builder(new SlotBootstrapper(scope));
        }
    }
}
