/*
 * Plays the on-map sequence for reaching a bonus prize tile, shared by the pick-bonus and wheel
 * workers through the generic prize type. The character's win animation finishes first. The prize
 * is then located from the tile map's prize info, and the shared prize effect is attached to that
 * tile. That effect plays alongside the prize view's win animation and is followed by a bonus-item
 * idle pass. At the end the effect view is detached and the prize is hidden.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Bonus
{
    public class Slot310TriggerBonusController
    {
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly Slot310PrizeEffectController _effectController;
        private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;

        public Slot310TriggerBonusController(ITileMapDataProvider tileMapDataProvider,
            Slot310TileMapContentProvider mapContentProvider,
            Slot310PrizeEffectController effectController,
            ISlot310CharacterTileMapMovementController characterTileMapMovementController)
        {
            _tileMapDataProvider = tileMapDataProvider;
            _mapContentProvider = mapContentProvider;
            _effectController = effectController;
            _characterTileMapMovementController = characterTileMapMovementController;
        }

        /// <summary>
        /// T is used only to look up the prize control at the prize's position and id, so it must
        /// match the control placed for this prize.
        /// </summary>
        public async Task TriggerProcessAsync<T>(CancellationToken token) where T : Slot310PrizeUiControl
        {
            var characterView = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            await _characterTileMapMovementController.WinAsync(characterView, token);
            
            var prize = _tileMapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
            var pickBonusView = _mapContentProvider.GetPrizeById<T>(prize.Position, prize.Id.ToString());
            // The effect is emptied here and again before the bonus-item idle, so each phase
            // starts from a cleared effect state.
            _effectController.Empty();
            var tileView = _mapContentProvider.GetTileView(prize.Position);
            tileView.AddChild(_effectController.View);
            
            await Task.WhenAll(
                _effectController.IdleAsync(token),
                pickBonusView.WinAsync(token)
            );

            _effectController.Empty();
            await _effectController.IdleBonusItemAsync(token);
            // The effect view leaves the tile only after the bonus-item idle completes; the prize
            // is then hidden so the tile no longer shows it.
            tileView.RemoveChild(_effectController.View);
            pickBonusView.Visible = false;
        }
    }
}
