/*
 * Handles a map step that wins nothing. It updates the total win with the spin response's win
 * amount, fetches the character view from the tile map content provider, and returns the movement
 * controller's WinNothingAsync task with a randomly drawn index. The worker awaits nothing itself,
 * so callers see completion or cancellation only through the returned task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Nothing
{
    public class Slot310PrizeNothingWorker : IWorker
    {
        private readonly ISlotCoinsController _coinsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;

        public Slot310PrizeNothingWorker(ISlotCoinsController coinsController, IResponseProvider<SpinResponse> responseProvider, Slot310TileMapContentProvider mapContentProvider, ISlot310CharacterTileMapMovementController characterTileMapMovementController)
        {
            _coinsController = coinsController;
            _responseProvider = responseProvider;
            _mapContentProvider = mapContentProvider;
            _characterTileMapMovementController = characterTileMapMovementController;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // This runs synchronously before the task is returned, so the total win is set even if
            // the returned task is later cancelled.
            _coinsController.UpdateTotalWin(_responseProvider.Current.WinAmount);
            var characterView = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            // The random value from RandomUtils.Next(0, 2) is passed through as the index
            // argument; the token goes straight to the movement controller.
            return _characterTileMapMovementController.WinNothingAsync(characterView, RandomUtils.Next(0, 2), token);
        }
    }
}
