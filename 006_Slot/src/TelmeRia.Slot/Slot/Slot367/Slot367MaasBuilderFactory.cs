/*
 * Supplies this slot's components builder: each Create call wraps the given Autofac lifetime scope
 * in a new SlotBootstrapper for a new Slot367Builder, and orientation comes from settings.
 */
using Autofac;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.Slot.Slot369;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot367
{
    public class Slot367MaasBuilderFactory : IComponentsBuilderFactory
    {
        public GameOrientation InitialOrientation => GameOrientation.UseSettings;

        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            return new Slot367Builder(new SlotBootstrapper(scope));
        }
    }
}
