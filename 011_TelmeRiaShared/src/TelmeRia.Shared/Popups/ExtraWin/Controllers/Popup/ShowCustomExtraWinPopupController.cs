/*
 * Prepares a custom extra win popup of type T for the base controller to show. It creates the
 * popup through the slot UI control factory, using the current stage's cancellation token, and
 * sets the popup's win amount from the current spin response.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin;
using Monosyne;
using Monosyne.Components;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;


namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup
{
    public class ShowCustomExtraWinPopupController<T> : ShowExtraWinPopupControllerBase<T> 
        where T : BaseExtraWinPopup
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public ShowCustomExtraWinPopupController(IStageHolder stageHolder,
            ISlotUiControlFactory uiControlFactory,
            IResponseProvider<SpinResponse> responseProvider) : base(stageHolder)
        {
            _uiControlFactory = uiControlFactory;
            _responseProvider = responseProvider;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {    
                var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                // If creation is cancelled, the exception is swallowed below and _popup stays
                // null, so the base OnStart completes without showing anything.
                _popup = await _uiControlFactory.CreateAndInitializeAsync<T>(cancellationToken);
                UpdateWinAmountForPopup(_popup);
            }
            catch (OperationCanceledException)
            {
            }
        }
        
        
        private void UpdateWinAmountForPopup(T popup)
        {
            var response = _responseProvider.Current;
            // Without a response the win amount is left as it was. No feature flag is consulted
            // here.
            if (response != null)
            {
                popup.SetWinAmount(GetWinAmountForPopup(response));
            }
        }
    }
}
