using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Minigame.Popup;
using TelmeRia.Shared.Controllers.Bets;
using TelmeRia.Shared.Meters;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Events.Buttons;
using TelmeRia.Shared.Slot.Jackpot.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Shared.Popups.BigWin.Components;
using TelmeRia.Shared.Popups.BigWin.Events;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine.CheatProtection;
using Slots.Common.Jackpot.GoldenJackpot.Components;
using TelmeRia.Slot.SlotCommon.Winnings;
using TelmeRia.Shared.History;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Popups.BuyCoins;
using TelmeRia.Shared.Reports;
using TelmeRia.Shared.Popups.Profile;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Settings;
using TelmeRia.Shared.Slot.Settings.MoreGames;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.TotalWin.Components;
using TelmeRia.Slot.RTP;
using TelmeRia.Slot.Winnings;
using TelmeRia.Slot.Slot.Slot159.Presenter;
using TelmeRia.Slot.Slot.Slot29;
using TelmeRia.Slot.Slot.Slot29.Jackpot;
using TelmeRia.Slot.Slot.Slot29.Progress;
using TelmeRia.Slot.Slot.Slot29.Progress.Misses;
using TelmeRia.Slot.Slot.Slot29.Sound;
using TelmeRia.Slot.Slot.Slot29.Totals;
using TelmeRia.Slot.Slot.Slot29.Winlines.Framing;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.SlotCommon.Behaviours;
using TelmeRia.Slot.Actions.Lines.FreeSpins;
using TelmeRia.Slot.Factory.Components.Extensions;
using TelmeRia.Slot.Popups.GoToBonus;

namespace TelmeRia.Slot.Factory.Components
{
	public class Slot29Builder : DynamicGameStateMachineIocBuilder<Slot29BuilderModule>
	{
		public Slot29Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
		{
			
		}

		protected override void AddComponentsInternal()
		{
			base.AddComponentsInternal();
			Bootstrapper.AddComponent<OutOfCoinsComponent>();
            Bootstrapper
				.RemoveComponent<CommonWildActivatorComponent>()
				.RemoveComponent<PopupEventSenderComponent>()
				.AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<PaytablePopupComponent>()
				;
		}
	}
}
