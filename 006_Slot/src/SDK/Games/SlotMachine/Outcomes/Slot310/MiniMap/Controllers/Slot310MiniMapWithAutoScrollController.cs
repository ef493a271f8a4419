/*
 * Opens the auto-scrolling mini-map popup through the popup manager, passing the tile map model
 * and ignoring player input while it runs. It sends PopupIsOpened before opening and PopupIsClosed
 * after the popup's task completes.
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
using static TelmeRia.Shared.TileMapInfra.MiniMap.Events.MiniMapEvents;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers
{
    public class Slot310MiniMapWithAutoScrollController : IMiniMapController
    {
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IEventAggregator _eventAggregator;

        public Slot310MiniMapWithAutoScrollController(IMachineOpenPopupManager openPopupManager, IEventAggregator eventAggregator)
        {
            _openPopupManager = openPopupManager;
            _eventAggregator = eventAggregator;
        }

        public async Task ShowAsync(TileMapModel model, CancellationToken token)
        {
            _eventAggregator.SendMessage<PopupIsOpened>();
            await _openPopupManager.OpenPopupAsync<Slot310MiniMapPopupWithAutoScrollController, TileMapModel, Unit>(
                model, token, BlockingActionCommandType.IGNORE_PLAYER_INPUT);
            // Sent only when opening completes normally; if the awaited call throws, PopupIsClosed
            // is never sent.
            _eventAggregator.SendMessage<PopupIsClosed>();
        }
    }
}
