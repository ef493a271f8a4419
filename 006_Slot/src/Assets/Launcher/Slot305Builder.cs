/*
 * Sets up the components of slot 305 and of any builder that shares them. The generic abstract
 * builder holds the setup and accepts any module type derived from Slot305BuilderModule with a
 * parameterless constructor; the non-generic builder closes it with Slot305BuilderModule itself.
 * The setup removes three shared components and appends cash icon, respin counter, sticky icon and
 * tooltip components reused from slots 137 and 280. It ends with three jackpot steps.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot305.Tooltip;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// This shares its name with the generic builder below but is a separate type, told apart by
    /// its number of type arguments.
    /// </summary>
    public class Slot305Builder : Slot305Builder<Slot305BuilderModule>
    {
        public Slot305Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public abstract class Slot305Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule>
        where TModule : Slot305BuilderModule, new()
    {
        public Slot305Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // This runs first, so the three removals act on the list as the base call leaves it.
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<AnticipatorsActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                ;

            Bootstrapper
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AnticipationComponent>()
                .AddComponent<CashIconsComponent>()
                .AddComponent<Slot137RespinCounterPanelComponent>()
                .AddComponent<Slot280IconFrameRendererComponent>()
                .AddComponent<Slot280StickyIconRendererComponent>()
                .AddComponent<Slot305InfoTooltipComponent>()
                .AddComponent<Slot305JackpotTooltipComponent>()
                .AddComponent<ConditionalWelcomeSoundComponent>()
                ;
            
            // Each call returns an object the next one is called on, so the three jackpot steps
            // run in this order; the last one takes a name string.
            Bootstrapper.AddDefaultJackpotComponents().AddCommonSocialJackpotComponents().AddSocialJackpotComponents("Slot305MegaJackpot");
        }
    }
}
