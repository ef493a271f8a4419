/*
 * Supplies a portrait starting orientation and builds the common components builder by wrapping
 * the given Autofac lifetime scope in a SlotBootstrapper that is handed to Slot377Builder.
 */
using Autofac;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Factory;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot377
{
    public class Slot377MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot377Builder(new SlotBootstrapper(scope));
        }
    }
}
