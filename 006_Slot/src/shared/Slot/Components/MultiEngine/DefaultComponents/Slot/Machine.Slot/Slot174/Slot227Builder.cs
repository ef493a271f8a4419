using Autofac;
using TelmeRia.Engine;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Components.Reel.Bonus;
using TelmeRia.Shared.Slot.Components.ResponseCorrectorComponent;
using TelmeRia.Shared.Slot.Components.ResponseCorrectorComponent.ResponseHandlerComponents;
using TelmeRia.Shared.Slot.Components.ResponseCorrectorComponent.ResponseHandlerComponents.AdditionalFreeSpinsComponents;
using TelmeRia.Shared.Slot.EnvironmentComponents.CountersSwitcher;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Script.ScriptActions.AdditionalFreeSpinIcon;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Reel;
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
            Bootstrapper.RemoveComponent<Slot.Slot178.Denomination.Popup.Slot178StartSlotPopupsComponent>();
        }
    }
}
