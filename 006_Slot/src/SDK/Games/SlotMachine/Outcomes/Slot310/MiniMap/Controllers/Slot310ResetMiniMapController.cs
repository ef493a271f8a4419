/*
 * Opens the reset mini-map popup through the popup manager, passing the tile map model and
 * ignoring player input, then sends PopupIsClosed. Its opening event, ResetPopupIsOpened, is sent
 * by the popup controller itself once the popup exists.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Shared.TileMapInfra.MiniMap.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers
{
    public class Slot310ResetMiniMapController : IMiniMapController
    {
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IEventAggregator _eventAggregator;

        public Slot310ResetMiniMapController(IMachineOpenPopupManager openPopupManager, IEventAggregator eventAggregator)
        {
            _openPopupManager = openPopupManager;
            _eventAggregator = eventAggregator;
        }

        public async Task ShowAsync(TileMapModel model, CancellationToken token)
        {
            // Skipped if the awaited call throws, since the closed event follows it without a
            // finally block.
            await _openPopupManager.OpenPopupAsync<Slot310ResetMiniMapPopupController, TileMapModel, Unit>(
                model, token, BlockingActionCommandType.IGNORE_PLAYER_INPUT);
            _eventAggregator.SendMessage<MiniMapEvents.PopupIsClosed>();
        }
    }
}
