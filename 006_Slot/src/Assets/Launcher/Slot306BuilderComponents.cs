using TelmeRia.Shared.History;
using TelmeRia.Shared.Jackpot;
using TelmeRia.Shared.Jackpot.Components;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Generator.Icon;
using TelmeRia.Shared.Slot.Rng.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.TotalWin.Components;
using ReelsEngine.CheatProtection;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot164.Jackpot;
using TelmeRia.Slot.Slot.Slot174;
using TelmeRia.Slot.Slot.Slot220.Components.Events;
using TelmeRia.Slot.Slot.Slot257_2.Winnings;
using TelmeRia.Slot.Slot.Slot26.Slot306;
using TelmeRia.Slot.Slot.Slot26.Slot306.Bet;
using TelmeRia.Slot.Slot.Slot26.Slot306.RTP;
using TelmeRia.Slot.Slot.Slot26.Slot306.Rng;
using TelmeRia.Slot.Slot.Slot26.Slot306.Sound;
using TelmeRia.Slot.Slot.Slot26.Slot306.StartSlot;
using TelmeRia.Slot.Slot.Slot26.Slot306.Winnings.IconSelector;
using TelmeRia.Slot.Slot.Slot36.Jackpot.Components;
using TelmeRia.Slot.Winnings;
using TelmeRia.Slot.Winnings.Components;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot306Builder : Slot105Builder<Slot306BuilderModule>
    {
        public Slot306Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.AddComponent<TotalWinAnimationComponentNew>();
        }
    }
}
