/*
 * Runs the gem market button of a slot machine and the market popup it opens. The button is locked
 * by state machine transitions that lead to a spin request, a bonus or free spins, and by
 * popup-open events. It is unlocked by popup-close, reel deceleration and leaving the end of free
 * spins. The popup is fetched through the request helper, and its results are written into the
 * spin responses before the state machine is resumed or started. The gem count comes from the
 * start-game response and later gem events. That count drives the button refresh and a one-time
 * tutorial.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.SlotCommon.Slot179;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using TelmeRia.Slot.Events;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using TelmeRia.Slot.Footer;
using StartGameResponse = TelmeRia.Core.ReelNetAPI.StartGameResponse;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.SlotMarket
{
	public abstract class BaseSlotMarketComponent : ListenerSlotComponent,
		IListener<SlotEvents.PopupIsOpened>,
		IListener<SlotEvents.PopupIsClosed>,
		IListener<ReelsEvents.Decelerate>,
		IListener<TelmeRia.Shared.Slot.SlotCommon.Slot179.Slot179Events.GemsCountChanged>,
		IListener<SlotEvents.ProgressiveBonusCompleted>,
		IListener<TelmeRia.Slot.Events.SoundEvents.StartFreeSpinsClose>,
		IListener<SlotEvents.TutorialPassed>,
		IListener<End>
	{
		/// <summary>
		/// Sentinel meaning no bet change is pending after a market free-spins win.
		/// </summary>
		private const int WrongBetId = -1;

		protected readonly ISlotMarketRequestHelper RequestHelper;
		protected SlotPopupController PopupController;
		protected readonly IGameStateMachine<SpinResponse> StateMachine;
		protected readonly IResponseProvider<SpinResponse> ResponseProvider;
		protected ResponseConverter ResponseConverter;

		protected ActionActivator ActionActivator;
		protected ControlNode Tutorial;
		protected ButtonNode MarketButton;
		protected AbstractTextRendererNode GemsText;

		protected int GemsCount { get; private set; }
		/// <summary>
		/// Set when free spins are won in the market, applied when the free-spins start popup
		/// closes, then reset to the sentinel.
		/// </summary>
		private int _machineAverageBetId = WrongBetId;

		/// <summary>
		/// Remembers the lock so gem updates and the popup's finally block do not re-enable the
		/// button while a feature or spin is in progress.
		/// </summary>
		private bool _isMonsterBookButtonLocked;
		private bool _isTutorialActive;
		private bool _isTutorialCompleted;

		protected BaseSlotMarketComponent(ISlotMarketRequestHelper requestHelper, IGameStateMachine<SpinResponse> stateMachine, IResponseProvider<SpinResponse> responseProvider)
		{
			RequestHelper = requestHelper;
			StateMachine = stateMachine;
			ResponseProvider = responseProvider;
		}

		/// <summary>
		/// SetUIElements must run before SetGemsCount, because that call refreshes the gems text
		/// and the button and may post to the tutorial node.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			PopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
			ActionActivator = new ActionActivator(MachineEnvironment.Game.FramePulse);
			ResponseConverter = MachineEnvironment.ResponseConverter;

			SetUIElements();

			SetGemsCount(MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.GetAdditionalItemsFeature());

			ShowTutorial();
		}

		/// <summary>
		/// Every transition that starts a request, a bonus or free spins locks the button. Only
		/// leaving the end-of-free-spins state unlocks it here.
		/// </summary>
		public override void Subscribe()
		{
			base.Subscribe();

			StateMachine.GetStopToEndFreeSpin().Triggered += LockBookButton;
			StateMachine.GetEndOfFreeSpins().Exited += UnlockBookButton;

			StateMachine.GetStopToBonus().Triggered += LockBookButton;
			StateMachine.GetStopExtraWinToBonus().Triggered += LockBookButton;
			StateMachine.GetStopToFreeSpin().Triggered += LockBookButton;
			StateMachine.GetFreeSpinToMakeRequest().Triggered += LockBookButton;
			StateMachine.GetIdleToMakeRequest().Triggered += LockBookButton;
		}

		/// <summary>
		/// Detaches the same handlers that Subscribe attached, before the base unsubscribes.
		/// </summary>
		public override void Unsubscribe()
		{
			StateMachine.GetStopToEndFreeSpin().Triggered -= LockBookButton;
			StateMachine.GetEndOfFreeSpins().Exited -= UnlockBookButton;

			StateMachine.GetStopToBonus().Triggered -= LockBookButton;
			StateMachine.GetStopExtraWinToBonus().Triggered -= LockBookButton;
			StateMachine.GetStopToFreeSpin().Triggered -= LockBookButton;
			StateMachine.GetFreeSpinToMakeRequest().Triggered -= LockBookButton;
			StateMachine.GetIdleToMakeRequest().Triggered -= LockBookButton;

			base.Unsubscribe();
		}

		public abstract void SetUIElements();

		/// <summary>
		/// Shows the tutorial at most once: it is skipped while it is showing or after HideTutorial
		/// has marked it completed. It also needs the start-game tutorial flag and enough gems to
		/// buy a card.
		/// </summary>
		private void ShowTutorial()
		{
			if (_isTutorialActive || _isTutorialCompleted)
				return;

			if (MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.IsTutorialActive &&
			    RequestHelper.IsEnoughGemsToBuyCard(GemsCount))
			{
				Tutorial.PostStateMachineEvent("show");
				_isTutorialActive = true;
			}
		}

		/// <summary>
		/// Marks the tutorial completed, so later gem updates cannot show it again.
		/// </summary>
		private void HideTutorial()
		{
			if (_isTutorialActive)
			{
				Tutorial.PostStateMachineEvent("hide");
				_isTutorialActive = false;
				_isTutorialCompleted = true;
			}
		}

		/// <summary>
		/// During free spins the button also gets the disabled visual state, in addition to the
		/// Disabled flag.
		/// </summary>
		protected void LockBookButton(Monosyne.Events.Event e = null)
		{
			_isMonsterBookButtonLocked = true;
			MarketButton.Disabled = true;

			if (MachineEnvironment.SlotState.IsFreespins)
				MarketButton.PostStateMachineEvent(GetDisabledState());
		}

		protected virtual string GetDisabledState()
		{
			return "dis";
		}

		/// <summary>
		/// Does nothing while free spins are running, so the button stays locked until the
		/// end-of-free-spins state is exited outside free spins.
		/// </summary>
		protected void UnlockBookButton()
		{
			if (MachineEnvironment.SlotState.IsFreespins)
				return;

			_isMonsterBookButtonLocked = false;
			MarketButton.Disabled = false;

			UpdateBookButton();
		}

		protected abstract void UpdateBookButton();

		/// <summary>
		/// Blocks input with a global overlay and an inactive game scene while the start-game state
		/// and popup load. The finally block restores the scene and resets the button to the lock
		/// flag.
		/// </summary>
		protected async void ShowMonsterBookPopup(StartGameResponse startGame = null)
		{
			MarketButton.Disabled = true;

			var message = new Events.ShowGlobalOverlayEvent();
			MachineEnvironment.EventAggregator.SendMessage(message);
			MachineEnvironment.GameScene.Active = false;

			try
			{
				if (startGame == null)
					startGame = await RequestHelper.GetStartGameResponseAsync();

				// A failed or cancelled state request gives null; returning here still runs the
				// finally block.
				if (startGame == null)
					return;

				var popup = await CreateMonsterBookPopup(startGame);

				// The overlay is disposed before the popup appears. Nulling the message stops the
				// finally block from disposing it a second time.
				message.Overlay.Dispose();
				message = null;
				await PopupController.ShowAsyncV3(popup);

				if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
					return;

				if (popup.IsBonusWin)
					TryToStartBonusGame(popup.LastCollectResponse, popup.IsBonusWin);

				if (popup.IsFreeSpinsWin)
					TryToStartFreeSpins(popup.LastCollectResponse, popup.IsFreeSpinsWin);

				if (popup.LastCollectResponse != null)
					HideTutorial();

				// A zero win skips the animation inside StartFooterWinAnimation.
				StartFooterWinAnimation((long)popup.WinAmount);

				// Sending PopupIsOpened reaches this component's own handler and locks the button
				// before the won feature starts.
				if (popup.IsBonusWin || popup.IsFreeSpinsWin)
					MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();

				if (popup.LastCollectResponse != null)
					MachineEnvironment.EventAggregator.SendMessage(new Slot179Events.GemsCountChanged(popup.LastCollectResponse.gemsCount));

				// With a previous response the state machine resumes. Otherwise it starts from the
				// current response, which now carries the feature data.
				if (popup.IsBonusWin || popup.IsFreeSpinsWin)
				{
					if (ResponseProvider.Previous != null)
						GameStateMachine.Resume();
					else
						GameStateMachine.DoStart(ResponseProvider.Current);	
				}
			}
			catch (System.OperationCanceledException)
			{
				return;
			}
			finally
			{
				message?.Overlay.Dispose();
				MachineEnvironment.GameScene.Active = true;
				MarketButton.Disabled = _isMonsterBookButtonLocked;
			}
		}

		protected abstract Task<BaseSlotMarketPopup> CreateMonsterBookPopup(StartGameResponse startGame);

		/// <summary>
		/// Writes the won bonus room into the live spin result when there is one, else into the
		/// last spin result of the game response. It then flags the idle response as a bonus.
		/// </summary>
		protected void TryToStartBonusGame(CollectResponse collectResponse, bool isBonusWin)
		{
			if (collectResponse == null || !isBonusWin)
				return;

			var idleResponse = GameStateMachine.Idle.CurrentResponse;
			if (MachineEnvironment.ResponseWrapper.SpinResult != null)
			{
				MachineEnvironment.ResponseWrapper.SpinResult.bonusChoosenRoom = collectResponse.bonusGameId;
			}
			else
			{
				MachineEnvironment.ResponseWrapper.GameResponse.lastSpinResult.bonusChoosenRoom = collectResponse.bonusGameId;
			}
			
			idleResponse.BonusRoom = collectResponse.bonusGameId;
			idleResponse.IsBonus = true;
		}

		/// <summary>
		/// Example: CurrentFreeSpins 3, TotalFreeSpins 10 and a collected freeSpinsCount of 8 give
		/// a diff of 5. The previous response gets total 10 and count 4. The current response gets
		/// total 15 and count 8. With CurrentFreeSpins 0 the total starts from 0 and the previous
		/// count is 0.
		/// </summary>
		private void TryToStartFreeSpins(CollectResponse collectResponse, bool isFreeSpinsWin)
		{
			if (collectResponse == null || !isFreeSpinsWin)
				return;

			// Kept so the bet can be switched when the free-spins start popup closes.
			_machineAverageBetId = collectResponse.machineAverageBetId;

			var current = ResponseProvider.Current;
			var previous = ResponseProvider.Previous;

			if (current.CurrentFreeSpins == 0)
				current.TotalFreeSpins = 0;

			var freeSpinsDiff = collectResponse.freeSpinsCount - current.CurrentFreeSpins;

			if (previous != null)
			{
				var prevCount = current.CurrentFreeSpins > 0 ? current.CurrentFreeSpins + 1 : 0;

				previous.TotalFreeSpins = current.TotalFreeSpins;
				previous.CurrentFreeSpins = prevCount;
				previous.FreeSpins.Count = prevCount;
			}

			current.TotalFreeSpins += freeSpinsDiff;
			current.CurrentFreeSpins = collectResponse.freeSpinsCount;
			
			current.FreeSpins.Count = collectResponse.freeSpinsCount;
			current.IsScatter = true;
		}

		/// <summary>
		/// Applies the feature id to the bet manager and broadcasts the new values, so bet displays
		/// refresh.
		/// </summary>
		protected virtual void SetBet(int betId)
		{
			MachineEnvironment.BetManager.SetFeatureId(betId);
			MachineEnvironment.EventAggregator.SendMessage(new BetEvents.BetChanged(MachineEnvironment.BetManager.FeatureValue, MachineEnvironment.BetManager.TotalFeatureValue, BetUpdateSource.Other, false));
		}

		/// <summary>
		/// The footer must implement IFooterWithTotalWin, otherwise the cast throws. The total win
		/// text is animated up to winAmount.
		/// </summary>
		private void StartFooterWinAnimation(long winAmount)
		{
			if (winAmount == 0L || MachineEnvironment.CancellationTokenSource.IsCancellationRequested)
				return;

			var action = ActionHelpers.GetAnimateTextLabelDigitAction(((IFooterWithTotalWin)MachineEnvironment.Footer).TotalWinText, winAmount,  1000);
			ActionActivator.Action = action;
			ActionActivator.Start();
		}

		/// <summary>
		/// While locked only the text and tutorial are refreshed; the button is refreshed later
		/// through UnlockBookButton.
		/// </summary>
		protected virtual void SetGemsCount(int count)
		{
			GemsCount = count;

			if (!_isMonsterBookButtonLocked)
				UpdateBookButton();

			UpdateGemsCount();
			ShowTutorial();
		}

		protected virtual void UpdateGemsCount()
		{
			GemsText.TextRenderer.Text = GemsCount.ToCommaSeparatedString();
		}

		public void Handle(SlotEvents.PopupIsOpened message)
		{
			LockBookButton();
		}

		public virtual void Handle(SlotEvents.PopupIsClosed message)
		{
			UnlockBookButton();
		}

		public virtual void Handle(ReelsEvents.Decelerate message)
		{
			UnlockBookButton();
		}

		public void Handle(Slot179Events.GemsCountChanged message)
		{
			SetGemsCount(message.GemsCount);
		}
		
		/// <summary>
		/// The progressive bonus result carries a fresh start game, which is converted and used to
		/// reload the gem count.
		/// </summary>
		public void Handle(SlotEvents.ProgressiveBonusCompleted message)
		{
			UnlockBookButton();

			var startGame = Convert(message.StartGame);
			SetGemsCount(startGame.SpinResponse.GetAdditionalItemsFeature());
		}

		/// <summary>
		/// Switches to the bet recorded from the market free-spins win, once, then clears it.
		/// </summary>
		public void Handle(TelmeRia.Slot.Events.SoundEvents.StartFreeSpinsClose message)
		{
			if (_machineAverageBetId != WrongBetId)
			{
				SetBet(_machineAverageBetId);
				_machineAverageBetId = WrongBetId;
			}
		}

		/// <summary>
		/// After a bonus while a previous response exists, its free spin count is cleared, so those
		/// spins are not continued.
		/// </summary>
		public void Handle(End message)
		{
			if (ResponseProvider.Previous != null && ResponseProvider.Current.IsBonus)
				ResponseProvider.Previous.FreeSpins.Count = 0;
		}

		public void Handle(SlotEvents.TutorialPassed message)
		{
			HideTutorial();
		}
		
		
		protected virtual void OnStopEntering()
		{
			UnlockBookButton();
		}

		protected StartGameResponse Convert(Slots.Common.API.Model.Machine.StartGameResponse apiResponse)
		{
			return ResponseConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(apiResponse);
		}
	}
}
