using TelmeRia.Shared.MultiEngine;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.GoToBonus;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.Events.StartSlot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Generator.Icon;
using TelmeRia.Shared.Slot.Rng.Components;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Shared.Slot.TotalWin.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Factory.Components.Extensions;
using TelmeRia.Slot.Slot.Slot145;
using TelmeRia.Slot.Slot.Slot152.Summary;
using TelmeRia.Slot.Slot.Slot152.TotalWin.Popups.BigWin.Components;
using TelmeRia.Slot.Slot.Slot18.Reels.Bonus.Tools;
using TelmeRia.Slot.Slot.Slot18.Reels.Bonus.Winnings;
using TelmeRia.Slot.Slot.Slot209.Totals.Presenter;
using TelmeRia.Slot.Slot.Slot209.Winnings.Presenter;
using TelmeRia.Slot.Slot.Slot218;
using TelmeRia.Slot.Slot.Slot218.Bet;
using TelmeRia.Slot.Slot.Slot218.Rng;
using TelmeRia.Slot.Slot.Slot305.Rng;
using TelmeRia.Slot.Slot.Slot307.CashIcons;
using TelmeRia.Slot.Slot.Slot307.FreeSpins;
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using TelmeRia.Slot.Slot.Slot307.StartSlot;
using TelmeRia.Slot.Slot.Slot309.Bet;
using TelmeRia.Slot.Slot.Slot309.Feature;
using TelmeRia.Slot.Slot.Slot309.Rng;
using TelmeRia.Slot.Slot.Slot309.StartSlot;
using TelmeRia.Slot.Slot.Slot309.Tooltip;
using TelmeRia.Slot.Slot.Slot309.Winnings;
using TelmeRia.Slot.Slot.Slot311.Slot311;
using TelmeRia.Slot.Slot.Slot311.Winline;
using TelmeRia.Slot.Winnings.Components;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot309Builder : Slot309Builder<Slot309BuilderModule>
	{
		public Slot309Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) { }
    }
}
