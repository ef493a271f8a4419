/*
 * Plays the chest-opening coin win and credits it. InteractAsync reads the coin value from the
 * prize descriptions and runs the on-tile effects. It then opens the coins popup with the
 * comma-separated amount and waits for it to close. After that it hides the chest and adds the win
 * to both the total win and the balance. The internal step attaches effect and text views to the
 * tile and plays two animation phases, each made of parallel tasks. A finally block detaches those
 * views.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins
{
    public class Slot310CoinsFromChestController
    {
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly ISlotCoinsController _coinsController;
        private readonly Slot310PrizeEffectController _effectController;
        private readonly Slot310PrizeTextEffectController _textEffectController;
        private readonly Slot310MapSoundController _soundController;

        public Slot310CoinsFromChestController(IMachineOpenPopupManager popupManager,
            ISlotCoinsController coinsController,
            Slot310PrizeEffectController effectController,
            Slot310PrizeTextEffectController textEffectController,
            Slot310MapSoundController soundController)
        {
            _popupManager = popupManager;
            _coinsController = coinsController;
            _effectController = effectController;
            _textEffectController = textEffectController;
            _soundController = soundController;
        }

        public async Task InteractAsync(
            ContainerNode tileView, 
            Slot310ChestUiControl chestView,
            PrizeInfo prizeInfo, 
            CancellationToken token)
        {
            // The value is cast to long for the popup text and the coin updates; the floating text
            // formats the uncast value.
            var win = (long) prizeInfo.PrizeDescriptions.Coins.Value;
            await InteractInternalAsync(tileView, chestView, prizeInfo, token);
            await _popupManager.OpenPopupAsync<Slot310CoinsPopupController, string, Unit>(
                win.ToCommaSeparatedString(),
                token: token);
            // The chest is hidden and coins are credited only after the popup completes; if the
            // effects or the popup throw or are cancelled, none of these lines run.
            chestView.Visible = false;
            _coinsController.UpdateTotalWin(win);
            _coinsController.UpdateBalance(win);
        }

        private async Task InteractInternalAsync(
            ContainerNode tileView,
            Slot310ChestUiControl chestView,
            PrizeInfo prizeInfo, 
            CancellationToken token)
        {
            _effectController.Empty();
            tileView.AddChild(_effectController.View);
            tileView.AddChild(_textEffectController.View);
            _textEffectController.SetText(prizeInfo.PrizeDescriptions.Coins.Value.ToCommaSeparatedString());
            try
            {
                // The first phase plays the effect burst, the chest win animation and the prize
                // sound together. The second phase (text, effect idle and text sound) starts only
                // after all three have finished.
                await Task.WhenAll(
                    _effectController.WinAsync(token), 
                    chestView.WinAsync(token),
                    _soundController.PrizeEffectAsync(token));
                
                await Task.WhenAll(
                    _textEffectController.WinAsync(token), 
                    _effectController.IdleAsync(token),
                    _soundController.PrizeTextWinAsync(token));
            }
            finally
            {
                // These lines run even when an animation is cancelled or throws, so the effect and
                // text views are taken off the tile on every exit.
                _effectController.Empty();
                tileView.RemoveChild(_effectController.View);
                tileView.RemoveChild(_textEffectController.View);
            }
        }
    }
}
