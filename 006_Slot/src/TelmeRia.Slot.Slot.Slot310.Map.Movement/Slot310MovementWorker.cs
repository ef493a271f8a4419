/*
 * Runs one movement step of a worker pipeline. It first finishes desync processing, then reads the
 * stored map node and its first character and recalculates the optimization bounds. It builds the
 * map items from the current configuration, then moves the character through the completed moves
 * from the tile map data. Only after the move does it delete the passed part of the map and enable
 * the minimap button. Each await runs in order, so a later step never starts before the one before
 * it ends.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using TelmeRia.Shared.TileMapInfra.Movement;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Slot.Slot310.Desync;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;
using TelmeRia.Slot.Slot.Slot310.MiniMap.MiniMapButton;
using System.Linq;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.Movement
{
    public class Slot310MovementWorker : IWorker
    {
        private readonly Slot310TileMapOptimizationController _optimizationController;
        private readonly ITileMapStorage _tileMapStorage;
        private readonly Slot310DesyncController _desyncController;
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        private readonly ITileMapConfigurationController _configurationController;
        private readonly ITileMapItemsFactoryController _factoryController;
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly ITileMapMovementController _tileMapMovementController;
        private readonly Slot310MiniMapButtonController _miniMapButtonController;

        public Slot310MovementWorker(
            Slot310TileMapOptimizationController optimizationController, 
            ITileMapStorage tileMapStorage,
            Slot310DesyncController desyncController, 
            Slot310TileMapOptimizationBoundsController optimizationBoundsController, 
            ITileMapConfigurationController configurationController,
            ITileMapItemsFactoryController factoryController,
            ITileMapDataProvider tileMapDataProvider,
            ITileMapMovementController tileMapMovementController, 
            Slot310MiniMapButtonController miniMapButtonController)
        {
            _optimizationController = optimizationController;
            _tileMapStorage = tileMapStorage;
            _desyncController = desyncController;
            _optimizationBoundsController = optimizationBoundsController;
            _configurationController = configurationController;
            _factoryController = factoryController;
            _tileMapDataProvider = tileMapDataProvider;
            _tileMapMovementController = tileMapMovementController;
            _miniMapButtonController = miniMapButtonController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Desync is awaited before the map node is read, so the stored map reflects its
            // outcome.
            await _desyncController.DesyncProcessAsync(token);
            var mapNode = _tileMapStorage.Get();
            // First() throws if the map node holds no characters.
            var character = mapNode.Characters.First();
            // Bounds are recalculated before the items are created, and PassedMapBound from this
            // pass is what DeletePassedMap uses after the move.
            _optimizationBoundsController.RecalculateBounds();
            
            await _factoryController.CreateAsync(mapNode.Map, _configurationController.Get(), token);
            var mapWithMovement = _tileMapDataProvider.GetTileMapWithMovement();
            // Task.Yield makes the move run as a separate continuation instead of inline right
            // after item creation.
            await Task.Yield();
            await _tileMapMovementController.MoveAsync(mapNode, character, mapWithMovement.CompletedMoves, token);
            // The passed part is deleted only once the character has finished moving, so tiles it
            // walks over are still present during the move.
            _optimizationController.DeletePassedMap(_optimizationBoundsController.PassedMapBound);
            // If any earlier step throws or is cancelled, this line is not reached and the button
            // keeps its prior state.
            _miniMapButtonController.Enable();
        }
    }
}
