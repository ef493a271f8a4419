using Autofac;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Factory
{
    /// <summary>Machine 78's components builder on a new slot bootstrapper over the scope it opens in.</summary>
    public class Slot78BuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => default(GameOrientation);

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot78Builder(new SlotBootstrapper(scope));
        }
    }
}
