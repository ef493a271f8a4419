/*
 * Builds a standard extra win popup of type T, but only when the remote extra win popup assets
 * report that resource as available. Initialization checks availability and creates the popup
 * under the current stage's cancellation token. It fills in the win amount when the counter
 * feature is on, and sends SuperWinPopupClosedEvent when T is SuperWinPopup. OnStart shows popups
 * derived from BaseExtraWinPopupWithCounter itself, with a fade processor. Any other popup goes to
 * the base, which also handles the case where no popup exists.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Helpers;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.SuperWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.BigWin;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin.MegaWin;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.FeatureChecker;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup
{
    public class ShowExtraWinPopupController<T> : ShowExtraWinPopupControllerBase<T> where T : BaseExtraWinPopup
    {
        private readonly IUiControlFactory _uiControlFactory;
        private readonly IRemoteLazyAssetsCommander _lazyAssetsCommander;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFeaturesChecker _featuresChecker;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public ShowExtraWinPopupController(IUiControlFactory uiControlFactory, IStageHolder stageHolder,
            IEventAggregator eventAggregator, IRemoteLazyAssetsCommander lazyAssetsCommander,
            IFeaturesChecker featuresChecker, IResponseProvider<SpinResponse> responseProvider) : base(stageHolder)
        {
            _uiControlFactory = uiControlFactory;
            _eventAggregator = eventAggregator;
            _lazyAssetsCommander = lazyAssetsCommander;
            _featuresChecker = featuresChecker;

            _responseProvider = responseProvider;
        }
        
        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                var availableResource = await _lazyAssetsCommander.IsAvailableResource<T>(RemoteAssetsType.ExtraWinPopups)
                    .WithCancellation(token);

                // An unavailable resource leaves _popup null, so OnStart falls through to the
                // base, which completes without showing a popup.
                if (!availableResource)
                    return;

                _popup = await _uiControlFactory.CreateAndInitializeAsync<T>(token);

                if (_featuresChecker.IsEnabled(FeatureType.PopupExtraWin_ExtraWinCounter))
                {
                    UpdateWinAmountForPopup(_popup);
                }

                // This message is sent as soon as the popup is created, before it is shown.
                if (typeof(T) == typeof(SuperWinPopup))
                    _eventAggregator.SendMessage<SuperWinPopupClosedEvent>();
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            // A null popup fails this type test and takes the base path.
            if (_popup is BaseExtraWinPopupWithCounter)
            {
                var stage = _stageHolder.CurrentStage;
                var nodeShowingProcessorsBuilder = new NodeShowingProcessorsBuilder(_popup.FramePulse);
                // The processors builder is seeded with the popup's FramePulse and given
                // WithFade(0) for this show. Complete runs once the modal show call returns.
                await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken, nodeShowingProcessorsBuilder.WithFade(0));
                Complete(Unit.Nothing);
            }
            else
            {
                base.OnStart();
            }
        }
        
        private void UpdateWinAmountForPopup(T popup)
        {
            var isFeatureEnabled = _featuresChecker.IsEnabled(FeatureType.PopupExtraWin_DisplayWinAmount);
            var response = _responseProvider.Current;
            
            // Example: with the display flag off, the popup shows 0 even if the response carries a
            // win of 500. With the flag on, the amount follows the base class's priority order.
            if (!isFeatureEnabled || response == null)
                popup.SetWinAmount(0);
            else
            {
                popup.SetWinAmount(GetWinAmountForPopup(response)); 
            }
            
        }
        
    }
}
