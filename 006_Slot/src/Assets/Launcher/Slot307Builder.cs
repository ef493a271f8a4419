/*
 * Assembles slot 307's components on top of the dynamic game state machine builder, with
 * Slot307BuilderModule as its type argument. The shared set from the base call is trimmed first.
 * Then eleven components are chained on, some specific to slot 307 and some shared, such as the
 * paytable and the out-of-coins handling. The default jackpot components are added last.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot307;
using TelmeRia.Slot.Slot.Slot307.CashIcons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot307.StartSlot;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot307Builder : DynamicGameStateMachineIocBuilder<Slot307BuilderModule>
    {
        public Slot307Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            // The removals come after the base call because they act on the set it has just built.
            // Slot 307 supplies its own start popup and feature components in the chain below.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<StartBonusComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                ;
            Bootstrapper
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<Slot307StartSlotPopupComponent>()
                .AddComponent<Slot307FeatureBetComponent>()
                .AddComponent<Slot307JackpotTooltipComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot307CashIconsComponent>()
                .AddComponent<Slot307TotalWinAnimationComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<Slot307SpinsSoundComponent>()
                .AddComponent<Slot307JackpotComponent>()
                .AddComponent<OutOfCoinsComponent>()
                ;
            // This call stays after the chained additions, so the default jackpot components join
            // a set that already holds slot 307's own jackpot and tooltip components.
            Bootstrapper.AddDefaultJackpotComponents();
        }
    }
}
