/*
 * Shared base for the extra win popup controllers. Subclasses create _popup during initialization.
 * OnStart shows it modally on the current stage, if it exists, and then completes, and OnDispose
 * disposes it. GetWinAmountForPopup picks which amount of a spin response the popup displays.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using ZALVETIA.Common.UI.UserInterface.Popups.ExtraWin;
using Monosyne;
using Monosyne.Components;
using Monosyne.Tools;
using Monosyne.Tools.V3;
using Slots.Common.Controllers;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.ExtraWin.Controllers.Popup
{
    public abstract class ShowExtraWinPopupControllerBase<T> : ControllerWithResultBase where T : BaseExtraWinPopup
    {

        protected readonly IStageHolder _stageHolder;

        protected T _popup;
  
        protected ShowExtraWinPopupControllerBase(IStageHolder stageHolder)
        {
            _stageHolder = stageHolder;
        }
        
        
        protected override async void OnStart()
        {
            if (_popup != null)
            {
                var stage = _stageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            }
            
            // This line is reached even when no popup exists, so the controller still finishes in
            // that case.
            Complete(Unit.Nothing);
        }
        
        protected long GetWinAmountForPopup (SpinResponse response)
        {
            // The first positive amount wins, in this order: collapsing win, free spins count,
            // plain win. Example: collapsing 0, free spins 10 and win 500 return 10.
            if (response.CollapsingWinAmount > 0)
                return response.CollapsingWinAmount;

            if (response.FreeSpinsAmount > 0)
                return (long)response.FreeSpinsAmount;

            if(response.WinAmount > 0)
                return response.WinAmount;
            
            return 0;
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
