/*
 * Builds Slot227 on the Slot178 builder with Slot227BuilderModule and keeps its component list
 * except one startup popup component.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot227Builder : Slot178Builder<Slot227BuilderModule>
    {
        public Slot227Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // Runs after the base call, so it removes the Slot178 start-slot popups component from
            // the list that call has built.
            Bootstrapper.RemoveComponent<Slot.Slot178.Denomination.Popup.Slot178StartSlotPopupsComponent>();
        }
    }
}
