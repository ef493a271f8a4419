/*
 * Slot component whose initialization finds the scene node with id "tilemap_holder" and has the
 * factory controller build the tile map into it. It then waits for the next frame's action pass
 * before finishing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public class Slot310TileMapFactoryComponent : SlotComponent
    {
        private readonly Game _game;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot310TileMapFactoryController _factoryController;

        public Slot310TileMapFactoryComponent(Game game, ISlotSceneProvider sceneProvider,
            Slot310TileMapFactoryController factoryController)
        {
            _game = game;
            _sceneProvider = sceneProvider;
            _factoryController = factoryController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            // The holder is looked up by its fixed id and passed on as is; it is not checked for
            // null here.
            var tileMapHolder = _sceneProvider.SlotScene.FindById<ControlNode>("tilemap_holder");

            await _factoryController.SetUpTileMapAsync(tileMapHolder, token);

            // Completion of InitializeAsync is delayed to the next frame's action pass, after the
            // map has been attached and the Built event sent.
            await _game.NextFrameActionPass;
        }
    }
}
