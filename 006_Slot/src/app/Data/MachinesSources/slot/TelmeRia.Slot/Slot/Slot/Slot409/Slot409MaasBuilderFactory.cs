/*
 * Reports a portrait initial orientation and builds the Slot409 components builder over a
 * SlotBootstrapper made from the given lifetime scope.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using Slots.Common.Screen;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Slot.Slot.Slot409
{
    /// <summary>
    /// Slot 409 components builder factory
    /// </summary>
    public class Slot409MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Portrait;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot409Builder(new SlotBootstrapper(scope));
        }
    }
}
