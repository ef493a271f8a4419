/*
 * Opens the start and end free-spin popups through the stage popup controller and fills each one
 * inside the init callback. The start popup gets the new free-spin icon value; the end popup gets
 * the total spins and the amount from the current response.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.PopupsComponents;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot275.FreeSpins
{
    public class Slot275PopupFacade : ISlot275PopupFacade
    {
        readonly IStageHolder _stage;
        readonly SlotStagePopupController _controller;
        readonly IResponseProvider<SpinResponse> _response;
        readonly ISlot275FreeSpinsPanelDataProvider _provider;

        /// <summary>
        /// Read on each call, so a popup is tied to the cancellation token of whichever stage is
        /// current when it opens.
        /// </summary>
        CancellationToken Token => _stage.CurrentStage.StageCancellationToken;

        public Slot275PopupFacade(SlotStagePopupController controller, IStageHolder stage,
            IResponseProvider<SpinResponse> response, ISlot275FreeSpinsPanelDataProvider provider)
        {
            _controller = controller;
            _response = response;
            _provider = provider;
            _stage = stage;
        }

        public Task ShowStartPopupAsync() => _controller.ShowNewPopupV3Async<Slot275StartFreeSpinsPopup>(p=>
        {
            // GetNewFreeSpinIconValue throws when the response has no free-spin values.
            p.Init(_provider.GetNewFreeSpinIconValue());
        }, Token);

        public Task ShowEndPopupAsync() => _controller.ShowNewPopupV3Async<Slot275EndFreeSpinsPopup>(p =>
        {
            p.SetFreeSpinsData(_response.Current.TotalFreeSpins, _response.Current.FreeSpinsAmount);
        }, Token);
    }
}
