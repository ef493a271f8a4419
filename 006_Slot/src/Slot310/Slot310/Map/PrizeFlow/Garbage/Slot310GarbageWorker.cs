/*
 * Plays the garbage prize step of the map. It first adds the spin response's win amount to the
 * total win. It then puts the pet node under the tile map holder, moves the pet, hides the garbage
 * prize tile at the map's current position and has the pet grab it. The prize tile is found by a
 * key made from the tile map's prize id and the stored garbage id, and the same garbage id is
 * handed to the pet. The pet node is taken off the holder again when the work ends, whether it
 * completes, throws or is cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Garbage
{
    public class Slot310GarbageWorker : IWorker
    {
        private readonly Slot310GarbageIdStorage _garbageIdStorage;
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly Slot310JohnPetController _petController;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlotCoinsController _coinsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        
        /// <summary>
        /// Lazy lookup, so the tilemap_holder node is searched for only on the first DoWorkAsync
        /// call and not while the worker is being constructed; the found node is then reused on
        /// every later run.
        /// </summary>
        private Lazy<ControlNode> _tileMapHolder;

        public Slot310GarbageWorker(Slot310GarbageIdStorage garbageIdStorage, ITileMapDataProvider tileMapDataProvider, 
            Slot310JohnPetController petController, ISlotSceneProvider sceneProvider, ISlotCoinsController coinsController, IResponseProvider<SpinResponse> responseProvider, Slot310TileMapContentProvider mapContentProvider)
        {
            _garbageIdStorage = garbageIdStorage;
            _tileMapDataProvider = tileMapDataProvider;
            _petController = petController;
            _sceneProvider = sceneProvider;
            _coinsController = coinsController;
            _responseProvider = responseProvider;
            _mapContentProvider = mapContentProvider;
            _tileMapHolder = new Lazy<ControlNode>(() => _sceneProvider.SlotScene.FindById<ControlNode>("tilemap_holder"));
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The total win is updated before any animation starts, so it is already set even if
            // the pet sequence is cancelled.
            _coinsController.UpdateTotalWin(_responseProvider.Current.WinAmount);
            var tileMapHolder = _tileMapHolder.Value;
            tileMapHolder.AddChild(_petController.Node);
            // Everything after AddChild sits inside the try, so a failed or cancelled move or grab
            // cannot leave the pet attached to the holder.
            try
            {
                await _petController.MoveAsync(token);
                var tileMapWithMovement = _tileMapDataProvider.GetTileMapWithMovement();
                var prize = tileMapWithMovement.GetPrizeInfo();
                // The key joins the prize id and the garbage id with an underscore; for example,
                // prize id 5 and garbage id 2 look up "5_2".
                var tilePrize = _mapContentProvider.GetPrizeById<Slot310GarbageUiControl>(tileMapWithMovement.Map.CurrentPosition,
                    $"{prize.Id}_{_garbageIdStorage.GarbageId}");
                // The tile on the map is hidden before the grab starts, while the pet is given the
                // same garbage id to carry.
                tilePrize.Visible = false;
                _petController.SetPrize(_garbageIdStorage.GarbageId);
                await _petController.GrabAsync(token);
            }
            finally
            {
                tileMapHolder.RemoveChild(_petController.Node);
            }
        }
    }
}
