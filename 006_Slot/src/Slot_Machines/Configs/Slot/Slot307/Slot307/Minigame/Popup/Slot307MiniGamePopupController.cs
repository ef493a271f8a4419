/*
 * Runs the pick popup as a controller step. Initialization creates the popup and gives it the
 * config. Start shows it modally, waits for a pick, sends that index in the scatter game request
 * and turns the response into a selection. It then plays the reveal, waits, closes the popup and
 * sends a free spins Started message built from the current spin response. A back navigation while
 * the popup is up sends a slot cancel message.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ScatterGameSelector.Requestor;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot307.Configs;
using Monosyne;
using Monosyne.Fsm;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Monosyne.Tools;

namespace TelmeRia.Slot.Slot.Slot307.Minigame.Popup
{
	public class Slot307MiniGamePopupController : ControllerWithResultBase
	{
		private readonly Slot307MiniGameConfig _miniGameConfig;
		private readonly Slot307ScatterResponseHandler _scatterResponseHandler;
		private readonly ISlotUiControlFactory _controlFactory;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IEventAggregator _eventAggregator;
		private readonly IScatterGameRequestor _scatterGameRequestor;
		private readonly ICurrentSlotIdStorage _slotIdStorage; //unused
		private readonly IStageHolder _stageHolder;
		private Slot307MiniGamePopup _popup;

		public Slot307MiniGamePopupController(
			Slot307MiniGameConfig miniGameConfig, Slot307ScatterResponseHandler scatterResponseHandler,
			ISlotUiControlFactory controlFactory, IEventAggregator eventAggregator, 
			IScatterGameRequestor scatterGameRequestor, 
			ICurrentSlotIdStorage slotIdStorage, IStageHolder stageHolder, 
			IResponseProvider<SpinResponse> responseProvider)
		{
			_miniGameConfig = miniGameConfig;
			_scatterResponseHandler = scatterResponseHandler;
			_controlFactory = controlFactory;
			_eventAggregator = eventAggregator;
			_scatterGameRequestor = scatterGameRequestor;
			_slotIdStorage = slotIdStorage;
			_stageHolder = stageHolder;
			_responseProvider = responseProvider;
		}

		protected override async Task OnInitializeAsync()
		{
			try
			{
				// If the stage is cancelled here, _popup stays null and OnStart returns at once.
				var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
				_popup = await _controlFactory.CreateAndInitializeAsync<Slot307MiniGamePopup>(cancellationToken);
				_popup.Initialize(_miniGameConfig);
			}
			catch (OperationCanceledException)
			{
			}
		}

		protected override async void OnStart()
		{
			if (_popup == null)
			{
				return;
			}

			try
			{
				var stage = _stageHolder.CurrentStage;
				var token = stage.StageCancellationToken;
				// The show task is kept but not awaited, so the pick can happen while the popup is
				// on screen. It is awaited only after Close.
				var showPopupTask = stage.Screen.ShowModalPopupV3Async(_popup, token);
				
				// Added before the wait for a pick and removed after the show task ends.
				// CancelSlot also removes itself, so it runs at most once for this subscription.
				_popup.OnNavigatedBack += CancelSlot;
				var selection = await _popup.WaitItemSelectedAsync();
				var scatterGameResponse = await _scatterGameRequestor.DoScatterGameRequestAsync(selection, token);

				var gameSelected = _scatterResponseHandler.HandleResponse(selection, scatterGameResponse);
				// If HandleResponse gives no selection, none of the steps below run.
				if (gameSelected == null)
				{
					return;
				}

				await _popup.ShowSelectedAnimationAsync(selection, gameSelected);

				// A second PopupCloseDelay wait, after the reveal's own wait and before the popup
				// closes.
				await GameTimer.Wait(_miniGameConfig.PopupCloseDelay, cancellationToken: token);

				_popup.Close();

				await showPopupTask;
				_popup.OnNavigatedBack -= CancelSlot;
				// The free spin counts, amount and mode id all come from whichever spin response
				// is current at this point.
				_eventAggregator.SendMessage(new Started(_responseProvider.Current.CurrentFreeSpins,
					_responseProvider.Current.TotalFreeSpins, _responseProvider.Current.FreeSpinsAmount,
					_responseProvider.Current.freeSpinModeId));
			}
			catch (OperationCanceledException)
			{
			}

			// Reached after the full flow or after a cancellation, and completes with no value.
			Complete(Unit.Nothing);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			// Disposes the popup only if initialization created one.
			_popup?.Dispose();
		}

		private void CancelSlot()
		{
			_popup.OnNavigatedBack -= CancelSlot;
			_eventAggregator.SendMessage<SlotEvents.SlotCanceled>();
		}
	}
}
