/*
 * Processes a spin response for the extra-win flow. When the async-flow model's ExtraWin flag is
 * false it does nothing. Otherwise it fetches an ExtraWinModel from the extra-win service and
 * publishes its win type and request GUID as an ExtraWinEvent. The base class ProcessAsync chooses
 * the mode. An application error opens the something-went-wrong popup with the CancelGame blocking
 * action, and cancellation is swallowed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Services.ExtraWin;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Shared.Slot.AsyncCommunication.SpinProcessors
{
    /// <summary>
    /// Обработка
    /// </summary>
    public class ExtraWinProcessor : SpinResponseAsyncProcessorBase
    {
        private readonly ISlotExtraWinService _extraWinService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMachineOpenPopupManager _popupManager;

        public ExtraWinProcessor(ISlotExtraWinService extraWinService, IEventAggregator eventAggregator,
            IMachineOpenPopupManager popupManager)
        {
            _extraWinService = extraWinService;
            _eventAggregator = eventAggregator;
            _popupManager = popupManager;
        }

        protected override bool IsAsync(AsyncFlowModel model)
        {
            return model.ExtraWin;
        }

        /// <summary>
        /// In sync mode the response is ignored and no ExtraWinEvent is sent.
        /// </summary>
        protected override Task ProcessSyncModeAsync(SpinResponse response, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        protected override async Task ProcessAsyncModeAsync(CancellationToken token)
        {
            try
            {
                var extraWinModel = await _extraWinService.GetExtraWinAsync(token);
                UpdateExtraWinInfo(extraWinModel);
            }
            catch (global::Core.AppException)
            {
                // The popup uses CancellationToken.None, so it can still show after the token
                // passed to this method is cancelled.
                await _popupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                    CancellationToken.None, BlockingActionCommandType.CancelGame, true, BlockingActionSource.Slot);
            }
            catch (System.OperationCanceledException)
            {
                // Этот ряд методов будет бросать Task cancelled exception, который нет смысла логировать
            }
        }

        /// <summary>
        /// Sends one ExtraWinEvent per fetched model, carrying only WinType and RequestGUID.
        /// </summary>
        private void UpdateExtraWinInfo(ExtraWinModel extraWinModel)
        {
            var extraWinEvent = new ExtraWinEvent
            {
                WinType = extraWinModel.WinType,
                RequestGUID = extraWinModel.RequestGUID
            };
            _eventAggregator.SendMessage(extraWinEvent);
        }
    }
}
