using TelmeRia.Shared.Counters;
using TelmeRia.Shared.Jackpot;
using TelmeRia.Shared.Jackpot.Components;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.GoToBonus;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Events.StartSlot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Rng.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.SoundsComponents.Bonus;
using TelmeRia.Shared.Slot.TotalWin.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Actions.Lines.FreeSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot137.Bonus.PurchaseBonus.Components;
using TelmeRia.Slot.Slot.Slot137.Respins;
using TelmeRia.Slot.Slot.Slot164.Settings;
using TelmeRia.Slot.Slot.Slot271.RandomIcons;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components.Extensions;
using TelmeRia.Slot.Slot.Slot127.Totals;
using TelmeRia.Slot.Slot.Slot148.Winnings.Misses;
using TelmeRia.Slot.Slot.Slot152.Summary;
using TelmeRia.Slot.Slot.Slot152.TotalWin.Popups.BigWin.Components;
using TelmeRia.Slot.Slot.Slot18.Reels.Bonus.Tools;
using TelmeRia.Slot.Slot.Slot18.Reels.Bonus.Winnings;
using TelmeRia.Slot.Slot.Slot245.Sound.Components;
using TelmeRia.Slot.Slot.Slot256.Collect;
using TelmeRia.Slot.Slot.Slot256.Collect.Symbols;
using TelmeRia.Slot.Slot.Slot256.Progress.Components;
using TelmeRia.Slot.Slot.Slot256.Request.Components;
using TelmeRia.Slot.Slot.Slot256.Response.Components;
using TelmeRia.Slot.Slot.Slot256.Response.Components.Scatter;
using TelmeRia.Slot.Slot.Slot256.Winnings.Collect;
using TelmeRia.Slot.Slot.Slot257_1.Jackpot.Components;
using TelmeRia.Slot.Slot.Slot257_2.RmgDiamond.Components;
using TelmeRia.Slot.Slot.Slot257_2.Winnings;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame;
using TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky;
using TelmeRia.Slot.Slot.Slot305.Components;
using TelmeRia.Slot.Slot.Slot305.Rng;
using TelmeRia.Slot.Slot.Slot305.Tooltip;
using TelmeRia.Slot.Winnings.Components;
using Slots.Common.Jackpot.GoldenJackpot.Components;

namespace TelmeRia.Slot.Factory.Components
{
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
            
            Bootstrapper.AddDefaultJackpotComponents().AddCommonSocialJackpotComponents().AddSocialJackpotComponents("Slot305MegaJackpot");
        }
    }
}
