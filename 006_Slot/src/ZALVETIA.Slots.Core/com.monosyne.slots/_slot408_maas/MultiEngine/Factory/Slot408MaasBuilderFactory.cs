/*
 * Chooses landscape as the starting orientation and creates a Slot408Builder around a new
 * SlotBootstrapper built on the given Autofac lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot408
{
    public class Slot408MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Landscape;
        
        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            SlotBootstrapper bootstrapper = new SlotBootstrapper(scope);
            return new Slot408Builder(bootstrapper);
        }
    }
}
