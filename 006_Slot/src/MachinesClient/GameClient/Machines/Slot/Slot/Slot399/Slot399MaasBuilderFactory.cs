/*
 * Supplies the components builder for slot 399. Each `Create` call wraps the given scope in a new
 * `SlotBootstrapper` and passes it to a new `Slot399Builder`, with the game starting in the
 * default orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot399
{
    public class Slot399MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.Default;
        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            // A new builder is returned on every call.
            return new Slot399Builder(new SlotBootstrapper(scope));
        }
    }
}
