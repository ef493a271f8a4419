/*
 * Holds the state shared by machine 311's puzzle popup controllers: the injected services and
 * popup data, the created popup, and one cancellation source whose token derived controllers wait
 * on. The popup is created during async initialization. A derived controller then subscribes to
 * its events after showing it and unsubscribes before closing it. The wait ends when the back or
 * close buttons fire or when the controller stops, since each of these cancels the same source.
 * Disposal releases both the popup and the cancellation source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    /// <summary>
    /// The puzzle (progress state) popup of machine 311: the popup is made with its data when the controller
    /// initializes; while its events are subscribed, its back and close buttons close it (StopToken is cancelled, as
    /// when the controller stops) and its info button shows the tooltip that its own button hides.
    /// </summary>
    public abstract class Slot311ProgressivePopupControllerBase : ControllerWithResultBase
    {
        /// <summary>
        /// A CancellationTokenSource cannot be reset. Once a close or a stop has cancelled it,
        /// StopToken stays cancelled for the rest of this controller's life.
        /// </summary>
        private readonly CancellationTokenSource _stopTokenSource = new CancellationTokenSource();

        protected readonly ICurrentSlotIdStorage _slotIdStorage;
        protected readonly IStageHolder _stageHolder;
        protected readonly ISlotUiControlFactory _slotUiControlFactory;
        protected readonly Slot311ProgressiveStatePopupDto _popupDto;

        protected Slot311ProgressiveStatePopup _popup;

        protected CancellationToken StopToken => _stopTokenSource.Token;

        protected Slot311ProgressivePopupControllerBase(ICurrentSlotIdStorage slotIdStorage, IStageHolder stageHolder,
            ISlotUiControlFactory slotUiControlFactory, Slot311ProgressiveStatePopupDto popupDto)
        {
            _slotIdStorage = slotIdStorage;
            _stageHolder = stageHolder;
            _slotUiControlFactory = slotUiControlFactory;
            _popupDto = popupDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                // Creation uses the stage's cancellation token. If that token is cancelled, the
                // catch below leaves _popup null, and derived controllers check for that before
                // showing anything.
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot311ProgressiveStatePopup>(token);
                _popup.Initialize(_popupDto);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// _popup must not be null here. Each handler added is removed by UnsubscribePopupEvents,
        /// so the two calls should be paired.
        /// </summary>
        protected void SubscribePopupEvents()
        {
            _popup.BackToGame += OnClosePressed;
            _popup.ClosePressed += OnClosePressed;
            _popup.InfoButtonPressed += OnInfoButtonPressed;
            _popup.CloseTooltip += OnCloseTooltip;
        }

        protected void UnsubscribePopupEvents()
        {
            _popup.BackToGame -= OnClosePressed;
            _popup.ClosePressed -= OnClosePressed;
            _popup.InfoButtonPressed -= OnInfoButtonPressed;
            _popup.CloseTooltip -= OnCloseTooltip;
        }

        /// <summary>
        /// Shared by the back and close buttons. Cancelling a source that is already cancelled has
        /// no further effect.
        /// </summary>
        private void OnClosePressed()
        {
            _stopTokenSource.Cancel();
        }

        private void OnInfoButtonPressed()
        {
            _popup.Tooltip_Show();
        }

        private void OnCloseTooltip()
        {
            _popup.Tooltip_Hide();
        }

        /// <summary>
        /// Stopping the controller cancels the same source as the close buttons, so a waiting
        /// OnStart leaves along the same path.
        /// </summary>
        protected override void OnStop()
        {
            _stopTokenSource.Cancel();
        }

        protected override void OnDispose()
        {
            // _popup can be null when creation was cancelled, hence the null-conditional.
            _popup?.Dispose();
            _stopTokenSource.Dispose();
        }
    }
}
