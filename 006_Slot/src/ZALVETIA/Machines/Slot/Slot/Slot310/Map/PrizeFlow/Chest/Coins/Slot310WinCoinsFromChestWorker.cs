/*
 * Handles a chest prize that pays coins. It plays the character's win animation, then reads the
 * prize info from the movement tile map. Using the prize position and id, it looks up the chest
 * control and its tile. The effects, the popup and the coin crediting are delegated to the
 * coins-from-chest controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins
{
    public class Slot310WinCoinsFromChestWorker : IWorker
    {
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;
        private readonly Shared.TileMapInfra.DataProvider.ITileMapDataProvider _tileMapDataProvider;
        private readonly Slot310CoinsFromChestController _coinsFromChestController;
        
        public Slot310WinCoinsFromChestWorker(Slot310TileMapContentProvider mapContentProvider,
            ISlot310CharacterTileMapMovementController characterTileMapMovementController,
            Shared.TileMapInfra.DataProvider.ITileMapDataProvider tileMapDataProvider,
            Slot310CoinsFromChestController coinsFromChestController)
        {
            _mapContentProvider = mapContentProvider;
            _characterTileMapMovementController = characterTileMapMovementController;
            _tileMapDataProvider = tileMapDataProvider;
            _coinsFromChestController = coinsFromChestController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var characterView = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            // The character animation completes before the prize is resolved, so the chest effects
            // do not overlap it.
            await _characterTileMapMovementController.WinAsync(characterView, token);

            var prizeInfo = _tileMapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
            // Prizes are looked up by position plus the id as a string, the same pair the bonus
            // trigger controller uses.
            var chestView = _mapContentProvider.GetPrizeById<Slot310ChestUiControl>(prizeInfo.Position, prizeInfo.Id.ToString());
            var tileView = _mapContentProvider.GetTileView(prizeInfo.Position);
            await _coinsFromChestController.InteractAsync(tileView, chestView, prizeInfo, token);
        }
    }
}
