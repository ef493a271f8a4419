/*
 * Assembles slot 308's components on the dynamic game state machine builder, with
 * Slot308BuilderModule as its type argument. After the base set is built, the common wild
 * activator and the popup event sender are removed. The footer components are reordered, and nine
 * components are added, two of them borrowed from slots 205 and 287. The info tooltip is placed
 * relative to the reels touch area at the very end.
 */
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot159;
using TelmeRia.Slot.Slot.Slot205.FreeSpin;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot308.Bet;
using TelmeRia.Slot.Slot.Slot308.Jackpot;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot308Builder : DynamicGameStateMachineIocBuilder<Slot308BuilderModule>
    {
        public Slot308Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                ;

            // Reorders FooterComponent and FooterSoundComponent, which must both already be in the
            // set, so this comes after the base call.
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // The free spins balance and panel components are reused from slots 205 and 287. The
            // remaining ones are slot 308's own or shared.
            Bootstrapper
                .AddComponent<Slot205FreeSpinsUpdatedBalanceComponent>()
                .AddComponent<Slot287FreeSpinsPanelComponent>()
                .AddComponent<Slot308BackgroundSoundComponent>()
                .AddComponent<Slot308AverageBetComponent>()
                .AddComponent<Slot308JackpotComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<OutOfCoinsComponent>()
                ;
            // This runs after every addition, so the tooltip is positioned against the final set
            // rather than one that later additions could shift.
            Bootstrapper.InsertAfter<InfoTooltipComponent, ReelsTouchAreaComponent>();
        }
    }
}
