/*
 * Shows the mini-map popup for a tile map model and brackets it with notifications on the event
 * aggregator. PopupIsOpened goes out before the popup opens, and PopupIsClosed goes out once the
 * awaited popup task completes normally, so listeners such as the mini-map button can disable and
 * re-enable themselves around it.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Shared.TileMapInfra.MiniMap.Events;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Controllers
{
    public class Slot310MiniMapController: IMiniMapController
    {
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IEventAggregator _eventAggregator;
        
        public Slot310MiniMapController(IMachineOpenPopupManager openPopupManager, IEventAggregator eventAggregator)
        {
            _openPopupManager = openPopupManager;
            _eventAggregator = eventAggregator;
        }
        
        public async Task ShowAsync(TileMapModel model, CancellationToken token)
        {
            _eventAggregator.SendMessage<MiniMapEvents.PopupIsOpened>();

            // The awaited task finishes when the popup closes; the blocking action type goes along
            // with the model and token.
            await _openPopupManager.OpenPopupAsync<Slot310MiniMapPopupController, TileMapModel, Unit>(model, token,
                BlockingActionCommandType.Slot310MiniMapScreen);
            
            _eventAggregator.SendMessage<MiniMapEvents.PopupIsClosed>();
        }
    }
}
