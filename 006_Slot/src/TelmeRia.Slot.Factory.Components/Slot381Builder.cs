/*
 * Reuses the whole slot 356 assembly through its builder, typed with the Slot381 module, and
 * changes only the social jackpot name afterwards.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
using TelmeRia.Shared.Slot.SlotControllerBaseInfra;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot381;
using TelmeRia.Slot.Slot.Slot356;
using TelmeRia.Slot.Slot.Slot356.CashIcons;
using TelmeRia.Slot.Factory.Components;
using TelmeRia.Slot.SlotCommon;
using SlotBootstrapper = TelmeRia.Slot.Factory.Components.SlotBootstrapper;
using TelmeRia.Shared.Slot.Factory.Components;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot381Builder : Slot356Builder<Slot381BuilderModule>
    {
        public Slot381Builder(SlotBootstrapper bootstrapper)
            : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // The inherited assembly must run first, because the next call acts on the jackpot
            // naming that it leaves behind.
            base.AddComponentsInternal();
            // Replaces the social jackpot components named "Slot356MegaJackpot" with equivalents
            // named "Slot381MegaJackpot", and leaves everything else untouched.
            Bootstrapper.ReplaceSocialJackpotComponentsWithDifferentName("Slot356MegaJackpot", "Slot381MegaJackpot");
        }
    }
}
