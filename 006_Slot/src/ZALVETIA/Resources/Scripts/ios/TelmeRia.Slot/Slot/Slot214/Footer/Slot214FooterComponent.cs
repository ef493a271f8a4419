/*
 * Adapts the shared footer to the Slot214 respin and free spins features. Initialize fetches the
 * random wild and walking wild conditions. OnMakeRequest and the event handlers then switch respin
 * mode, set the footer bet from the response's average bet, and suppress or replace win updates.
 * _isFeatureActive is true between the respin Start and End messages, and while it is true, reel
 * Stop and Decelerate only put the footer into busy states. UpdateBet(0) falls back to the bet
 * manager's TotalFeatureValue; it runs at End and after a respin End with no free spins.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot214.Moving;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3.Iso;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.SlotUi.Footer;
using System;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot214.Footer {
	internal class Slot214FooterComponent : FooterWithGameStateMachine<Slot214Footer>,
		IListener<Slot214Events.FreeSpinsModeUpdated>,
		IListener<Shared.Slot.Events.SlotEvents.BonusStarted>,
		IListener<TelmeRia.Slot.Events.RespinEvents.Start>,
		IListener<TelmeRia.Slot.Events.RespinEvents.End> {
		private const int FreeSpinsModeId = 1;
		private const int RandomSpinsModeId = 0;
		private readonly IConditionProvider _conditionProvider;
		private Slot214Footer _footerWithAverageBet;
		private ICondition<SpinResponse> _walkingWildCondition;
		private ICondition<SpinResponse> _randomCondition;
		private bool _isFeatureActive;
		
		public Slot214FooterComponent(IConditionProvider conditionProvider, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams) {
			_conditionProvider = conditionProvider;
		}

		protected override TelmeRia.Slot.Footer.SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene) {
			// Keeps a typed copy of the footer the base creates, which UpdateBet writes to.
			return _footerWithAverageBet = (Slot214Footer) base.CreateFooter(context, footerScene);
		}

		public override void Subscribe() {
			base.Subscribe();
			GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
		}

		public override void Unsubscribe() {
			if (GameStateMachine != null) {
				GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
			}
			base.Unsubscribe();
		}
		
		public override void Initialize() {
			base.Initialize();
			_randomCondition = _conditionProvider.GetCondition<ICondition<SpinResponse>>(Slot214Constants.RandomWildActive);
			_walkingWildCondition = _conditionProvider.GetCondition<ICondition<SpinResponse>>(Slot214Constants.WalkingWildActive);
		}

		private void OnMakeRequest(SpinResponse current, SpinResponse previous) {
			var isRandomWild = _randomCondition.IsSatisfied(current);
			if (isRandomWild) {
				// Respin mode is switched on here for random wilds. BonusStarted, respin End, or
				// an Accelerate that ends the walking wild switches it off.
				_footer.SetReSpinMode(true);
			}
			// A free spins mode id of 0 or above, or a random wild, makes the footer show the
			// average bet.
			if (current.freeSpinModeId >= 0 || isRandomWild) {
				SetFooterBet(current);
			}
		}
		
		private void SetFooterBet(SpinResponse response) {
			// GetAverageBet() is multiplied by LinesCount, so 2.5 and 20 give 50.
			double averageBet = response.GetAverageBet() * response.LinesCount;
			UpdateBet(averageBet);
		}

		private void UpdateBet(double averageBet) {
			// An average bet of zero or less falls back to TotalFeatureValue. The total is
			// truncated to a long, so 50.9 shows as 50.
			double footerBet = averageBet > 0 ? averageBet : MachineEnvironment.BetManager.TotalFeatureValue;
			_footerWithAverageBet.SetAverageBet(averageBet);
			_footerWithAverageBet.SetTotalBet((long) footerBet);
		}

		public void Handle(Slot214Events.FreeSpinsModeUpdated message) {
			// Only mode 1 sets the win text to zero.
			if (message.ModeId == FreeSpinsModeId) {
				(_footer as Slot214Footer)?.ResetWinOnFreeSpins();
			}
		}
		
		public override void Handle(Shared.Slot.Events.SlotEvents.Win message) {
			// During a respin outside free spins, the footer shows the response's collapsing win
			// instead of the message amount.
			if (_isFeatureActive && CurrentResponse.freeSpinModeId < 0) {
				message = new Shared.Slot.Events.SlotEvents.Win(CurrentResponse.CollapsingWinAmount);
			}
			
			base.Handle(message);
		}

		protected override void SetWin(long count, long winAmount) {
			// The base is skipped only when the current mode is 1 and the previous mode is 0. A
			// null previous response compares unequal to 0, so the base runs.
			if (CurrentResponse.freeSpinModeId != FreeSpinsModeId || PreviousResponse?.freeSpinModeId != RandomSpinsModeId) {
				base.SetWin(count, winAmount);
			}
		}

		public void Handle(Shared.Slot.Events.SlotEvents.BonusStarted message) {
			_footer.SetReSpinMode(false);
			_footer.ResetWin();
		}

		public void Handle(TelmeRia.Slot.Events.RespinEvents.Start message) {
			_isFeatureActive = true;
			_footer.SetReSpinMode(true);
		}
		
		public void Handle(TelmeRia.Slot.Events.RespinEvents.End message) {
			_isFeatureActive = false;
			_footer.SetReSpinMode(false);
			// The bet returns to the feature value only when no free spins remain.
			if (CurrentResponse.FreeSpins.Count == 0) {
				UpdateBet(0d);
			}
		}
		
		public override void Handle(TelmeRia.Slot.Events.ReelsEvents.Stop message) {
			// While the feature is active, a reel Stop only marks the footer busy and skips the
			// base handling.
			if (_isFeatureActive) {
				_footer.ToBusySpin();
				return;
			}
			
			base.Handle(message);
		}

		public override void Handle(TelmeRia.Slot.Events.ReelsEvents.Accelerate message) {
			// True on the first spin after the walking wild condition stops holding: respin mode
			// ends and the win is cleared before the base runs.
			if (!_walkingWildCondition.IsSatisfied(CurrentResponse) && _walkingWildCondition.IsSatisfied(PreviousResponse)) {
				_footer.SetReSpinMode(false);
				_footer.ResetWin();
			}
			
			base.Handle(message);
		}
		
		public override void Handle(TelmeRia.Slot.Events.ReelsEvents.Decelerate message) {
			if (_isFeatureActive) {
				_footer.ToBusyStop();
				return;
			}

			base.Handle(message);
		}

		public override void Handle(Recovery message) {
			base.Handle(message);
			// After recovery, the bet is set from the restored response without the mode checks
			// that OnMakeRequest applies.
			SetFooterBet(CurrentResponse);
		}

		public override void Handle(End message) {
			// The bet is reset before the base handles End.
			UpdateBet(0d);
			base.Handle(message);
		}
	}
}
