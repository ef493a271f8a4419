/*
 * Runs the free-spins end popup from the current spin response. It takes the win amount, total
 * spins and mode id from the response and adds the last collected-watermarks value. It then opens
 * Slot292FreeSpinsEndPopupController with that DTO, waits for it to close, and publishes
 * PopupIsClosed followed by Ended.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot292.FreeSpins
{
    public class Slot292FreeSpinsEndController : IFreeSpinEndPopupController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot292FreeSpinsEndController(
            IMachineOpenPopupManager machineOpenPopupManager,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        public async Task ShowPopupAsync(CancellationToken token)
        {
            var current = _responseProvider.Current;
            var wmCountDictionary = SpinResponseFeatureExtenstions.GetCollectedWatermarksAmount(current);
            // Only the final value is used; if the sequence is empty, Last() throws and no popup
            // opens.
            var watermarkWinCount = wmCountDictionary.Last();
            var dto = new Slot292EndFreeSpinDto(
                current.FreeSpinsAmount,
                current.TotalFreeSpins,
                current.freeSpinModeId,
                watermarkWinCount);

            // Passes All as the blocking command types, which is wider than the AutoSpin and
            // StopByUser set used by the start controller.
            await _machineOpenPopupManager.OpenPopupAsync<Slot292FreeSpinsEndPopupController, Slot292EndFreeSpinDto, Unit>(
                dto,
                token,
                BlockingActionCommandType.All,
                true,
                BlockingActionSource.Controller);

            // Reached only when the await completes without throwing.
            _eventAggregator.SendMessage<PopupIsClosed>();
            _eventAggregator.SendMessage<Ended>();
        }
    }
}
