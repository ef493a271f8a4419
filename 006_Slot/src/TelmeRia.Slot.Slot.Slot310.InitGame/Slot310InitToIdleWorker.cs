/*
 * A worker step that first awaits the start-slot popup and then shows the mini map. The map model
 * is taken from the tile map with movement, or from the provider's plain tile map model when that
 * map is null.
 */
namespace TelmeRia.Slot.Slot.Slot310.InitGame
{
    using TelmeRia.Shared.Popups.StartSlot;
    using TelmeRia.Shared.Slot.Components.BackgroundSound;
    using TelmeRia.Shared.Slot.WorkersInfra.Workers;
    using TelmeRia.Shared.TileMapInfra.DataProvider;
    using TelmeRia.Shared.TileMapInfra.MiniMap;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot310InitToIdleWorker : IWorker
    {
        private readonly IStartSlotPopupController _startSlotController;
        private readonly IMiniMapController _miniMapController;
        private readonly ITileMapDataProvider _dataProvider;

        public Slot310InitToIdleWorker(
            IStartSlotPopupController startSlotController,
            IMiniMapController miniMapController,
            ITileMapDataProvider dataProvider,
            IBackgroundSoundController backgroundController)
        {
            _startSlotController = startSlotController;
            _miniMapController = miniMapController;
            _dataProvider = dataProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The awaits run in order, so the mini map appears only after the popup task
            // completes.
            await _startSlotController.ShowPopupAsync(token);
            // The ?? operator falls back to GetTileMapModel only when the movement result's Map is
            // null. GetTileMapWithMovement itself is still called first.
            var tileMapModel = _dataProvider.GetTileMapWithMovement().Map ?? _dataProvider.GetTileMapModel();
            await _miniMapController.ShowAsync(tileMapModel, token);
        }
    }
}
