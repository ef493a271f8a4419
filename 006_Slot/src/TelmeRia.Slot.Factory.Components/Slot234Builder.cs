/*
 * Builds Slot234 on the Slot203 builder with Slot234BuilderModule. It removes the info tooltip,
 * the Slot203 jackpot tooltip and the progressive jackpot panel, then repositions the free-spins
 * background.
 */
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot141;
using TelmeRia.Slot.Slot.Slot203;
using TelmeRia.Slot.Slot.Slot234.Progressive;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot234Builder : Slot203Builder<Slot234BuilderModule>
    {
        public Slot234Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // This depends on the base call having built the list. The final step places the
            // additional free-spins background after the Slot141 welcome sound component, so that
            // anchor must already be present.
            Bootstrapper.RemoveComponent<InfoTooltipComponent>()
                .RemoveComponent<Slot203JackpotTooltipComponent>()
                .RemoveComponent<Slot203JackpotPanelProgressiveComponent>()
                .InsertAfter<AdditionalFreeSpinsBgComponent, Slot141WelcomeSoundComponent>();
        }
    }
}
