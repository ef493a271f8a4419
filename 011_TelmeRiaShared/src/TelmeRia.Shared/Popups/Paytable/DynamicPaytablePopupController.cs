/*
 * Creates a paytable popup of type TPopup and fills its pages from the start-game response and the
 * current spin response, then stores it in the base controller's Popup, which the base OnStart
 * shows modally. Both responses are read once, at initialization, so a spin response that arrives
 * while the popup is open does not change it.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// Paytable whose pages are filled from the start-game and the last spin responses (DynamicPaytablePopup.PostInitialize).
    /// </summary>
    public class DynamicPaytablePopupController<TPopup> : PaytablePopupController
        where TPopup : DynamicPaytablePopup
    {
        protected readonly IStartGameResponseProvider _startGameResponseProvider;
        protected readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public DynamicPaytablePopupController(IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> spinResponseProvider, ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder)
            : base(slotUiControlFactory, stageHolder)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
        }

        protected override async Task OnInitializeAsync()
        {
            // On cancellation Popup stays null, and the base OnStart completes without showing
            // anything.
            try
            {
                var token = StageHolder.CurrentStage.StageCancellationToken;
                var popup = await SlotUiControlFactory.CreateAndInitializeAsync<TPopup>(token);
                // PostInitialize runs before Popup is set, so the base controller never shows an
                // unfilled popup.
                popup.PostInitialize(_startGameResponseProvider.Response, _spinResponseProvider.Current);
                Popup = popup;
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
