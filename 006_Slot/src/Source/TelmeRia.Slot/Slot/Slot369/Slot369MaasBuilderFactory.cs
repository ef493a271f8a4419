/*
 * Supplies the component builder for this machine. It reports portrait as the initial orientation,
 * and each Create call returns a new Slot369Builder over a new SlotBootstrapper that wraps the
 * given Autofac lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot369Builder(new SlotBootstrapper(scope));
        }
    }
}
