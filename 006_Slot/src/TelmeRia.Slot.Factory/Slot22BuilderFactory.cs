using Autofac;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Factory
{
    /// <summary>Machine 22's components builder on a new slot bootstrapper over the scope it opens in.</summary>
    public class Slot22BuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => default(GameOrientation);

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot22Builder(new SlotBootstrapper(scope));
        }
    }
}
