using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Slot.Slot.Slot310.Map.Data;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;

namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    /// <summary>
    /// What follows a confirmed bet change on 310: the map is built again from the map data of the new bet and the
    /// reset mini map (Slot310TileMapModule's "ResetMiniMap" controller) shows it to the player. Written from
    /// Slot310ChangeBetConfirmationModule's registration; the order of the two steps is a guess.
    /// </summary>
    public class Slot310ChangeBetProcessController
    {
        private readonly IMiniMapController _miniMapController;
        private readonly Slot310TileMapDataProvider _tileMapDataProvider;
        private readonly Slot310TileMapResetController _tileMapResetController;

        public Slot310ChangeBetProcessController(
            IMiniMapController miniMapController,
            Slot310TileMapDataProvider tileMapDataProvider,
            Slot310TileMapResetController tileMapResetController)
        {
            _miniMapController = miniMapController;
            _tileMapDataProvider = tileMapDataProvider;
            _tileMapResetController = tileMapResetController;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            await _tileMapResetController.ResetAsync(token);
            await _miniMapController.ShowAsync(_tileMapDataProvider.GetTileMapModel(), token);
        }
    }
}
