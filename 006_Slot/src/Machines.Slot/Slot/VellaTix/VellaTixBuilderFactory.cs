/*
 * Reports portrait as the starting orientation and, on each Create call, builds a new
 * VellaTixBuilder around a new SlotBootstrapper for the given lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.VellaTix
{
    public class VellaTixBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.portrait;
        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new VellaTixBuilder(new SlotBootstrapper(scope));
        }
    }
}
