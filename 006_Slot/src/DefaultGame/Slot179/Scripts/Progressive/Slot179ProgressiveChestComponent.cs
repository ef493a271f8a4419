/*
 * Builds and lights slot 179's denomination chests. Initialize takes the bet manager and listens
 * to the init-game and make-request states. The first init game creates one chest per denomination
 * bet in the response, as long as the scene has a matching chest node, and lights them. The
 * current denomination comes from the last response when it names one, otherwise from the bet.
 * BetChanged messages relight the chests, and Slot179ProgressiveComponent lights single chests
 * through ActivateChest when denomination icons land.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.SlotCommon.Slot179;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot179.Progressive
{
	/// <summary>
	/// The chests of slot 179's denominations (one per denomination bet the start game names): the chests of the bets up to
	/// the current one are lit, and the fake reels show the icon of the current denomination (the last denomination the
	/// server names, else the highest one the bet reaches).
	/// </summary>
	internal class Slot179ProgressiveChestComponent : ListenerSlotComponent, IListener<BetChanged>
	{
		private const string ChestsHolderName = "chests";
		private const string ChestTemplate = "chest_{0}";

		private readonly Slot179Config _slotConfig;
		private readonly IDenominationHelper _denominationHelper;
		private readonly IGameStateMachine<SpinResponse> _stateMachine;
		private readonly List<Slot179Chest> _chests = new List<Slot179Chest>();

		private GameFeatureManager _betManager;
		private int _lastDenomination;

		public Slot179ProgressiveChestComponent(Slot179Config slotConfig, IDenominationHelper denominationHelper,
			IGameStateMachine<SpinResponse> stateMachine)
		{
			_slotConfig = slotConfig;
			_denominationHelper = denominationHelper;
			_stateMachine = stateMachine;
			// Starts undefined, so until a response names a denomination the current bet decides
			// it.
			_lastDenomination = _denominationHelper.UndefinedDenomination;
		}

		public override void Initialize()
		{
			base.Initialize();
			_betManager = MachineEnvironment.BetManager;
			_stateMachine.GetInitGame().ParamedEntering += InitGameOnParamedEntering;
			_stateMachine.GetMakeRequest().ParamedEntering += OnMakeRequest;
		}

		public override void Unsubscribe()
		{
			_stateMachine.GetInitGame().ParamedEntering -= InitGameOnParamedEntering;
			_stateMachine.GetMakeRequest().ParamedEntering -= OnMakeRequest;
			base.Unsubscribe();
		}

		public int GetCurrentDenominationIcon()
		{
			var icons = _slotConfig.Progressive.DenominationIcons;
			// With no denomination icons configured, the fake reels' icon id is returned whatever
			// the denomination.
			if (icons.Length == 0)
			{
				return _slotConfig.Progressive.FakeReelsDenominationIconId;
			}

			var denomination = GetCurrentDenomination();
			// The index is clamped into range. Example: with 3 icons, denomination 5 gives
			// icons[2] and -1 gives icons[0].
			return icons[System.Math.Max(0, System.Math.Min(denomination, icons.Length - 1))];
		}

		public void ActivateChest(int denomination)
		{
			// Indices outside the built chests, such as an icon index past the number of chest
			// nodes, are ignored.
			if (denomination >= 0 && denomination < _chests.Count)
			{
				_chests[denomination].IsActive = true;
			}
		}

		public void Handle(BetChanged message)
		{
			UpdateChests();
		}

		private int GetCurrentDenomination()
		{
			// A denomination named by the last response wins over the bet.
			if (_lastDenomination != _denominationHelper.UndefinedDenomination)
			{
				return _lastDenomination;
			}

			// Without a bet manager the bet counts as 0. The loop starts at 1, so chest 0 is the
			// fallback, and it keeps the highest index whose bet is reached. Example: chest bets
			// 100, 500, 2000 and a bet of 800 give 1; a bet of 50 gives 0.
			var bet = _betManager?.FeatureValue ?? 0;
			var denomination = 0;
			for (int i = 1; i < _chests.Count; i++)
			{
				if (bet >= _chests[i].Bet)
				{
					denomination = i;
				}
			}

			return denomination;
		}

		private void InitGameOnParamedEntering(SpinResponse current, SpinResponse previous)
		{
			// The handler removes itself, so chests are built only on the first init game.
			_stateMachine.GetInitGame().ParamedEntering -= InitGameOnParamedEntering;

			var holder = MachineEnvironment.SlotScene.FindById<ControlNode>(ChestsHolderName);
			// A null response, or a missing chests holder, leaves the chest list empty.
			var betIds = current?.GetDenominationFeature() ?? new List<int>();
			for (int i = 0; holder != null && i < betIds.Count; i++)
			{
				// Chests stop at the first index with no chest node in the scene. Denomination
				// bets past that point get no chest.
				if (holder.FindById<ControlNode>(string.Format(ChestTemplate, i)) == null)
				{
					break;
				}

				_chests.Add(new Slot179Chest(i, betIds[i], holder, _betManager));
			}

			_lastDenomination = current == null ? _denominationHelper.UndefinedDenomination : _denominationHelper.GetLastDenomination(current);
			UpdateChests();
		}

		private void OnMakeRequest(SpinResponse current, SpinResponse previous)
		{
			// Only stores the denomination. The chests are relit on the next BetChanged.
			_lastDenomination = current == null ? _denominationHelper.UndefinedDenomination : _denominationHelper.GetLastDenomination(current);
		}

		private void UpdateChests()
		{
			var denomination = GetCurrentDenomination();
			foreach (var chest in _chests)
			{
				// Example: with denomination 1, the chests with ChestId 0 and 1 are enabled and
				// chest 2 is disabled.
				chest.EnableChest(chest.ChestId <= denomination);
			}
		}
	}
}
