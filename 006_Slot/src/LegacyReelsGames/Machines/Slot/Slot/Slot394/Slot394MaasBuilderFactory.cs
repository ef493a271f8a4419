/*
 * Supplies the components builder for slot 394. Each `Create` call wraps the given lifetime scope
 * in a new `SlotBootstrapper` and passes it to a new `Slot394Builder`, with the game starting in
 * the default orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot394
{
    public class Slot394MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Default;
        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            // Nothing is cached, so every call returns a new builder bound to the scope passed in.
            return new Slot394Builder(new SlotBootstrapper(scope));
        }
    }
}
