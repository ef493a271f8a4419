/*
 * Plays the chest win on a map tile. The prize effect view is reset and attached to the tile, the
 * effect, chest and sound animations run together, and the view is then reset and detached
 * whatever the outcome.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots;

public class Slot310JackpotFromChestController
{
    private readonly Slot310PrizeEffectController _effectController;
    private readonly Slot310MapSoundController _soundController;

    public Slot310JackpotFromChestController(Slot310PrizeEffectController effectController, Slot310MapSoundController soundController)
    {
        _effectController = effectController;
        _soundController = soundController;
    }

    public async Task InteractAsync(ContainerNode tileView, Slot310ChestUiControl chestView, CancellationToken token)
    {
        _effectController.Empty();
        tileView.AddChild(_effectController.View);
        // The finally block detaches the view even when the token cancels or an animation throws,
        // so the effect is never left on this tile.
        try
        {
            await Task.WhenAll(_effectController.WinAsync(token), chestView.WinAsync(token), _soundController.PrizeEffectAsync(token));
        }
        finally
        {
            _effectController.Empty();
            tileView.RemoveChild(_effectController.View);
        }
    }
}
