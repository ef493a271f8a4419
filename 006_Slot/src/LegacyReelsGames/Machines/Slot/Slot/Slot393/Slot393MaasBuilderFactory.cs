/*
 * Supplies the components builder for slot 393. Each `Create` call wraps the given Autofac
 * lifetime scope in a new `SlotBootstrapper` and hands it to a new `Slot393Builder`, and the game
 * starts in the default orientation.
 */
using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot393
{
    public class Slot393MaasBuilderFactory : IComponentsBuilderFactory
    {
        /// <summary>
        /// Fixed to the default orientation; no other value is ever returned here.
        /// </summary>
        public GameOrientation InitialOrientation => GameOrientation.Default;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            // A fresh bootstrapper and builder are made on each call, so two calls with the same
            // scope give two independent builders over that one scope.
            return new Slot393Builder(new SlotBootstrapper(scope));
        }
    }
}
