/*
 * Extends the slot 286 builder for slot 363. After the base list it adds a dimmed progression
 * component, swaps the alternative auto-spins sound component for a slot 363 version, adds the
 * paytable popup and registers social jackpots.
 */
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot363.Components;
using TelmeRia.Slot.Slot.Slot363.Sounds;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{

    public class Slot363Builder : Slot286Builder<Slot363BuilderModule>
    {
        public Slot363Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.AddComponent<Slot363ProgressionDimmedComponent>();
            // Removing and then adding replaces the base sound component with this slot's own
            // variant.
            Bootstrapper.RemoveComponent<AlternativeAutoSpinsSoundComponent>();
            Bootstrapper.AddComponent<Slot363AlternativeAutoSpinsSoundComponent>();
            Bootstrapper.AddComponent<PaytablePopupComponent>();

            // Unlike most builders here, this method makes no AddDefaultJackpotComponents call.
            Bootstrapper
                .AddCommonSocialJackpotComponents()
                .AddSocialJackpotComponents("Slot363MegaJackpot");
        }
    }

}
