using System;
using Autofac;
using Slots.Common.Screen;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Slot.Factory
{
    /// <summary>A machine's components builder (made by the given function) on a new slot bootstrapper over the scope it opens in.</summary>
    public class SlotBuilderFactory : IComponentsBuilderFactory
    {
        private readonly Func<SlotBootstrapper, ICommonComponentsBuilder> createBuilder;

        public SlotBuilderFactory(Func<SlotBootstrapper, ICommonComponentsBuilder> createBuilder)
        {
            this.createBuilder = createBuilder;
        }

        public GameOrientation InitialOrientation => default(GameOrientation);

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return createBuilder(new SlotBootstrapper(scope));
        }
    }
}
