/*
 * Opens the self-closing start-re-spins popup from the current spin state. The re-spin count and
 * mode id come from the generic spin response, and the free-spin flag comes from the Slot336 spin
 * model. The popup is opened through the popup manager as a blocking wait action attributed to a
 * worker. Only exceptions thrown while building the DTO or starting the open are caught, and these
 * yield a completed task. Failures inside the returned task reach the caller, because the task is
 * returned without being awaited.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups.Dtos;
using Monosyne;
using Slots.Common.BlockingAction;


namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Popups
{
    public class Slot400SingleStructureReSpinsAutoButtonCloseController : IReSpinsStartPopupController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot336MaasSpinModel> _customResponseProvider;
        private readonly IMachineOpenPopupManager _popupManager;

        public Slot400SingleStructureReSpinsAutoButtonCloseController(IMachineOpenPopupManager popupManager,
            IResponseProvider<Slot336MaasSpinModel> customResponseProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _popupManager = popupManager;
            _responseProvider = responseProvider;
            _customResponseProvider = customResponseProvider;
        }

        public Task ShowPopupAsync(CancellationToken token)
        {
            try
            {
                // Both providers are read at call time, so they must already hold this spin's
                // responses.
                var currentReSpinsCount = _responseProvider.Current.ReSpinCount;
                var currentReSpinsModeId = _responseProvider.Current.ReSpinModeId;
                var isReSpinFromFreeSpins = _customResponseProvider.Current.IsReSpinFromFreeSpin;

                var startPopupDto =
                    new Slot400StartReSpinsPopupDto(currentReSpinsCount, currentReSpinsModeId, isReSpinFromFreeSpins);

                // The generic arguments name the popup controller, its DTO type, and Unit as an
                // empty result.
                return _popupManager
                    .OpenPopupAsync<Slot400SingleStructureReSpinsStartPopupAutoButtonCloseController,
                        Slot400StartReSpinsPopupDto, Unit>(startPopupDto, token,
                        source: BlockingActionSource.ByWorker,
                        commandType: BlockingActionCommandType.Wait);
            }
            catch (Exception)
            {
                // Any synchronous failure lets the caller carry on as if no popup were needed.
                return Task.CompletedTask;
            }
        }
    }
}
