/*
 * Runs the prize towers. At Initialize it builds them from the last spin's progressive states and
 * reports their prize, and on each Run it feeds them the stop response's states. If the first
 * tower's jackpot is active, it sends JackpotActivated, waits, shows the jackpot popup, sends a
 * Win for the jackpot plus any overflow, and resets the towers; otherwise any whole overflow prize
 * is sent as a Win. Unless cancelled, each Run ends with PrizeChanged, which is zero after a
 * jackpot. Between runs, bet changes and Collect messages update or reset the towers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Core;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot159.Collect;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
	class Slot159TowersComponent : ListenerSlotComponent, IRunnerComponent, 
		IListener<BetChanged>, IListener<Slot159Events.Collect>
	{
		/// <summary>
		/// Pause before the jackpot popup, which the shared machine token can cancel.
		/// </summary>
		private const int ShowJackpotWinDelay = 6000;
		
		private Slot159TowersItem _towers;
		private CancellationTokenSource _cancellationTokenSource;
		private SlotPopupController _popupController;

		/// <summary>
		/// Read fresh from the bet manager on each use.
		/// </summary>
		private long CurrentBet => MachineEnvironment.BetManager.TotalFeatureValue;

		public override void Initialize()
		{
			_cancellationTokenSource = MachineEnvironment.CancellationTokenSource;
            
			_towers = new Slot159TowersItem(MachineEnvironment.SlotScene, GetTowersInitData(), CurrentBet);
			_popupController = new SlotPopupController(MachineEnvironment.EventAggregator);
			
			// Reports the starting prize, so the collect button and the confirmation component
			// have a value before any spin.
			SendPrizeEvent();
		}

		public void Handle(BetChanged message)
		{
			// Every BetChanged arriving here must be a BetCountChanged; any other subtype makes
			// the cast throw InvalidCastException.
			_towers.ChangeBet(((BetCountChanged) message).TotalBet);
		}

		public void Handle(Slot159Events.Collect message)
		{
			_towers.Reset();
		}

		public async void Run(Awaiter<bool> awaiter)
		{
			// Holds the runner until Release; both the normal path and the cancel path below call
			// Release.
			awaiter.AddRef();
			
			var towersSpinData = GetTowersSpinData();
			
			// The towers take this spin's data before any prize is read from them.
			_towers.ProcessSpinData(towersSpinData);

			var overflowPrize = GetTowersOverflowPrize(towersSpinData);
			var isJackpot = IsJackpot(towersSpinData);
			
			if (isJackpot)
			{
				try
				{
					await ProcessJackpotAsync(overflowPrize);
				}
				catch (TaskCanceledException)
				{
					// Leaves on cancel without resetting the towers and without sending
					// PrizeChanged.
					awaiter.Release();
					return;
				}
			}
			else if ((long) overflowPrize != 0)
			{
				SendWinEvent(overflowPrize);
			}
			
			SendPrizeEvent(isJackpot);

			awaiter.Release();
		}
		
		private IList<Slot159TowerInitData> GetTowersInitData()
		{
			return MachineEnvironment.ResponseWrapper.GameResponse.lastSpinResult
				.progressiveStates
				.Select(state => new Slot159TowerInitData(state))
				.ToList();
		}

		private IList<Slot159TowerSpinData> GetTowersSpinData()
		{
			var progressiveStates = GameStateMachine.Stop.CurrentResponse.GetProgressiveStates();

			// The list must not be empty. Index 0 is the jackpot tower, and its activation flag is
			// copied into every other tower's data.
			var firstState = progressiveStates[0];
			var jackpotTowerSpinData = new Slot159TowerSpinData(firstState, CurrentBet, Slot159Helper.IsJackpotActivated(firstState));

			return progressiveStates
				.Select((state, index) => 
					index == 0 
						? jackpotTowerSpinData 
						: new Slot159TowerSpinData(state, CurrentBet, jackpotTowerSpinData.IsJackpotActive))
				.ToList();
		}
		
		private double GetTowersOverflowPrize(IEnumerable<Slot159TowerSpinData> towersSpinData)
		{
			var overflowTowersSpinData = towersSpinData.Where(item => item.IsOverflow).ToArray();
			
			// For example, overflows of 1000 and 250 give 1250; with no overflowing tower the
			// result is 0.
			return overflowTowersSpinData.Length == 0 ? 0 : overflowTowersSpinData.Sum(item => item.OverflowPrize);
		}
		
		private bool IsJackpot(IList<Slot159TowerSpinData> towersSpinData)
		{
			return towersSpinData[0].IsJackpotActive;
		}

		private async Task ProcessJackpotAsync(double overflowPrize)
		{
			// The jackpot is read and announced before any reset. The popup shows only the
			// jackpot, while the Win adds the overflow: a 50,000 jackpot with 1,250 overflow sends
			// 51,250.
			var jackpotPrize = _towers.GetPrize(true);
			SendJackpotEvent(jackpotPrize);
			
			var prize = jackpotPrize + overflowPrize;
			
			await GameTimer.Wait(ShowJackpotWinDelay, cancellationToken: _cancellationTokenSource.Token);
			
			var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<InnerJackpotPopupV3>("slot/popups/jackpot/scene.object");
			popup.SetWin((long) jackpotPrize);
			
			await _popupController.ShowAsyncV3(popup);
			
			SendWinEvent(prize);
			_towers.Reset();
		}
		
		private void SendPrizeEvent(bool isJackpot = false)
		{
			// A jackpot run reports 0, because ProcessJackpotAsync has already reset the towers.
			var prize = isJackpot ? 0 : _towers.GetPrize(false);
			// The cast drops any fraction of the summed tower prize.
			var message = new Slot159Events.PrizeChanged { Prize = (long) prize };
			
			MachineEnvironment.EventAggregator.SendMessage(message);
		}
		
		private void SendJackpotEvent(double prize)
		{
			var message = new Slot159Events.JackpotActivated { Prize = (long) prize };
			
			MachineEnvironment.EventAggregator.SendMessage(message);
		}
		
		private void SendWinEvent(double prize)
		{
			var message = new TelmeRia.Shared.Slot.Events.SlotEvents.Win((long) prize);
			
			MachineEnvironment.EventAggregator.SendMessage(message);
		}
	}
}
