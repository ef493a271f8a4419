/*
 * Creates and runs the popup shown when re-spins start. The popup asset is picked from the current
 * re-spin mode id. Once opened, the popup is shown and waits for either idling or a start button
 * press, then it is hidden. The close in the finally block runs even after stage cancellation,
 * which is swallowed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.Start;
using TelmeRia.Shared.Popups.ReSpins.Structures.SingleStructure.Base;
using Monosyne.Ext;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Popus
{
    public class Slot349SingleStructureReSpinsStartPopupButtonCloseController :
        SingleStructureReSpinsStartPopupControllerBase<Slot349StartReSpinsPopup>
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot349SingleStructureReSpinsStartPopupButtonCloseController(
            ISlotUiControlFactory slotUiControlFactory, StartReSpinPopupDto startReSpinPopupDto,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider) : base(slotUiControlFactory, startReSpinPopupDto,
            stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                CancellationToken cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                // The single resource argument is the mode id minus one, e.g. mode 1 gives "0" and
                // mode 2 gives "1". If creation is cancelled, InitializePopup is skipped.
                Popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot349StartReSpinsPopup>(cancellationToken, (_responseProvider.Current.ReSpinModeId - 1).ToString());
                
                InitializePopup(Popup);
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
        }

        protected override async Task OnPopupOpenedAsync(CancellationToken token)
        {
            try
            {
                await Popup.ShowAsync(token);
                // Whichever finishes first, idling or a start press, moves on to hiding the popup.
                await Task.WhenAny(Popup.IdleAsync(token),
                    TaskUtils.FromEvent(handler => Popup.StartButtonPressed += handler,
                        handler => Popup.StartButtonPressed -= handler, token));

                await Popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
            finally
            {
                // Runs even after cancellation, so the popup is closed whether or not HideAsync
                // ran.
                Popup.Close();
            }
        }

        /// <summary>
        /// The start press is consumed inside OnPopupOpenedAsync, so this override has nothing to
        /// do.
        /// </summary>
        protected override Task OnStartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
