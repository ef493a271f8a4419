/*
 * Drives the collect button for the coin pot. PrizeChanged and JackpotActivated messages update
 * the shown prize and the button state, while a click or a ChangeBet message starts a collect
 * request to the game service. On a response, the local prize is cleared and a Collect message
 * with the old amount is sent. A coins popup then plays while the footer win text counts up, and a
 * Win message follows. Scene nodes come from OnGameSceneLoaded and services from Initialize; both
 * are used by Subscribe and the handlers.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.ReplaceWithCommonClasses;
using TelmeRia.Slot.Slot.Slot159.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using Slots.Common.Utils;
using SpinGameResponse = Slots.Common.API.Model.Machine.SpinGameResponse;

namespace TelmeRia.Slot.Slot.Slot159.Collect
{
	public class Slot159CollectComponent : ListenerSlotComponent,
		IListener<Slot159Events.ChangeBet>, IListener<Slot159Events.PrizeChanged>, IListener<Slot159Events.JackpotActivated>
	{
		/// <summary>
		/// Count-up length passed to AnimateDigitValue once the popup shows.
		/// </summary>
		private const int CountCoinsDuration = 2400;

		private ISlotRequestFacade _slotRequestFacade;
		
		private readonly ITouchAreaProvider _touchAreaProvider;
		private readonly IGameService _gameService;

		private GameFeatureManager _gameFeatureManager;
		private GameInfo _gameInfo;

		/// <summary>
		/// The shared machine token. Cancelling it makes the collect request throw, and
		/// DoRequestAsync turns that into a null response.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;
		
		private BitmapTextNode _coins;
		private ButtonNode _button;
		private ControlNode _scatterContainer;

		private BitmapTextNode _footerWinText;
		/// <summary>
		/// The prize shown in collect_txt. Collect copies it before clearing, so the popup and the
		/// Win message get the amount from before the collect.
		/// </summary>
		private long _prize;
		
		public Slot159CollectComponent(
			ITouchAreaProvider touchAreaProvider, 
			IGameService gameService)
		{
			_touchAreaProvider = touchAreaProvider;
			_gameService = gameService;
		}

		public override void OnGameSceneLoaded(ContainerNode scene)
		{
			base.OnGameSceneLoaded(scene);

			_coins = scene.FindById<BitmapTextNode>("collect_txt");
			_button = scene.FindById<ButtonNode>("collect_btn");
			_scatterContainer = scene.FindById<ControlNode>("scatter_holder");
			
			_footerWinText = MachineEnvironment.Footer.SlotFooter.WinText;
		}

		public override void Initialize()
		{
			_slotRequestFacade = MachineEnvironment.SlotRequestFacade;
			_gameFeatureManager = MachineEnvironment.BetManager;
			_gameInfo = MachineEnvironment.GameInfo;
			_cancellationTokenSource = MachineEnvironment.CancellationTokenSource;
		}

		public override void Subscribe()
		{
			base.Subscribe();
			
			_button.Clicked += ButtonClicked;
			MachineEnvironment.Footer.OnBigButtonsEnableChanged += EnableButton;
		}
		
		public override void Unsubscribe()
		{
			// Guards against a _button that was never found, for example when the scene never
			// loaded.
			if (_button != null)
			{
				_button.Clicked -= ButtonClicked;
			}
			
			MachineEnvironment.Footer.OnBigButtonsEnableChanged -= EnableButton;
			
			base.Unsubscribe();
		}
		
		public void Handle(Slot159Events.ChangeBet message)
		{
			// Collects with the bet id being left, not the current one.
			Collect(message.OldBetId);
		}
		
		public void Handle(Slot159Events.PrizeChanged message)
		{
			SetPrize(message.Prize);
			
			EnableButton();
		}
		
		public void Handle(Slot159Events.JackpotActivated message)
		{
			SetPrize(message.Prize);
			
			// Forces the button off during a jackpot, even when the prize could be collected.
			EnableButton(false);
		}
		
		private void SetPrize(long prize)
		{
			_prize = prize;
			_coins.TextRenderer.Text = _prize.ToCommaSeparatedString();
		}
		
		private void EnableButton(bool isEnable = true)
		{
			// Enabled only when the caller allows it and the helper accepts _prize.
			var buttonState = Slot159Helper.GetButtonState(isEnable && Slot159Helper.CanCollectPrize(_prize));
			_button.PostStateMachineEvent(buttonState);
		}
		
		private void ButtonClicked()
		{
			Collect(_gameFeatureManager.BetId);
		}
		
		private async void Collect(int betId)
		{
			// Unhooks the click handler and puts the footer in busy spin, so a second collect
			// cannot start while this one is running. If the response is null, nothing below runs
			// and the footer stays busy.
			DisableButtons();
			
			var response = await DoRequestAsync(betId);
			if (response != null)
			{
				// Copied before SetPrize(0). For example, a 5,000 pot is sent in Collect and Win
				// as 5,000 while the label shows 0.
				var prize = _prize;
				SetPrize(0);
				// Recomputes the button state for the cleared prize.
				EnableButton();
				
				var collectMessage = new Slot159Events.Collect { Prize = prize };
				// On this message the towers component resets its towers and the confirmation
				// component zeroes its prize.
				MachineEnvironment.EventAggregator.SendMessage(collectMessage);
				
				// The winType string is parsed with NONE as the fallback, and the result picks
				// which popup animation plays.
				await ProcessCoinsResultAsync(prize, response.winType.ParseValuedEnum(ExtraWinType.NONE));

				var winMessage = new TelmeRia.Shared.Slot.Events.SlotEvents.Win(prize);
				MachineEnvironment.EventAggregator.SendMessage(winMessage);
				
				EnableButtons();
			}
		}
		
		private async Task ProcessCoinsResultAsync(long prize, ExtraWinType winType)
		{
			// The open and close notices bracket the popup's whole lifetime.
			MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsOpened>();
			
			var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<Slot159CollectCoinsPopup>();

			popup.SetWinPrize(prize);
			// When the show state completes, the footer win text is set to 0 and then counted up
			// to the prize.
			popup.OnShowed += () =>
			{
				_footerWinText.TextRenderer.Text = "0";
				ActionHelpers.AnimateDigitValue(_footerWinText, prize, CountCoinsDuration);
			};
			
			// The popup stays under scatter_holder only while it plays and is removed afterwards.
			_scatterContainer.AddChild(popup);

			if (ExtraWinHelper.IsAnyExtraWin(winType))
			{
				await popup.ShowExtraWin();
			}
			else
			{
				await popup.Show();
			}
			
			_scatterContainer.RemoveChild(popup);
			
			MachineEnvironment.EventAggregator.SendMessageAsync<SlotEvents.PopupIsClosed>();
		}

		private void DisableButtons()
		{
			_button.Clicked -= ButtonClicked;
			MachineEnvironment.Footer.ToBusySpin();
		}
		
		private void EnableButtons()
		{
			_button.Clicked += ButtonClicked;
			MachineEnvironment.Footer.ToIdleSpin();
		}
		
		private async Task<SpinGameResponse> DoRequestAsync(int betId)
		{
			try
			{
				// Hands the collect call and the shared token to the facade. Cancellation comes
				// out as the OperationCanceledException caught below.
				var response = await _slotRequestFacade.CallAndRepeatWhileFails(
					async () => 
						await _gameService.CollectAsync<SpinGameResponse>(_gameFeatureManager.LinesCount, 
							betId, _gameInfo.gameSubTypeId, null, ApiRequest.Cheat.NONE),
					_cancellationTokenSource.Token);
				
				// Runs only after a call returns and records the same NONE cheat value that was
				// sent with the request.
				_touchAreaProvider.TouchArea.LastCheat = ApiRequest.Cheat.NONE.Value();
				
				return response;
			}
			catch (global::System.OperationCanceledException)
			{
				return null;
			}
		}
	}
}
