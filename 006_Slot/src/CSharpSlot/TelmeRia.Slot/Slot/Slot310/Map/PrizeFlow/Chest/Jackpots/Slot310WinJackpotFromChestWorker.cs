/*
 * Runs the chest jackpot step of a map prize. The character plays its win animation, the chest at
 * the prize position plays its interaction, and then the jackpot popup shows the chest coins plus
 * the progressive pool for that jackpot. After the popup call returns, the pool is zeroed, an
 * update message is sent, the chest is hidden, and the same total is added to both total win and
 * balance. Every step is awaited in order, so an exception from any step skips the later ones,
 * including the crediting.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Slot.Slot.Slot310.Jackpot;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.API.Model.Machine;
using Slots.Common;
using JackpotDescription = TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots.Popup.Slot310JackpotPopupModel;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Jackpots;

public class Slot310WinJackpotFromChestWorker : IWorker
{
    private readonly IEventAggregator _eventAggregator;
    private readonly Slot310TileMapContentProvider _mapContentProvider;
    private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;
    private readonly ITileMapDataProvider _tileMapDataProvider;
    private readonly IMachineOpenPopupManager _popupManager;
    private readonly Slot310JackpotFromChestController _jackpotFromChestController;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly ISlotCoinsController _coinsController;

    public Slot310WinJackpotFromChestWorker(IEventAggregator eventAggregator, 
        IResponseProvider<SpinResponse> responseProvider, 
        Slot310TileMapContentProvider mapContentProvider,
        ISlot310CharacterTileMapMovementController characterTileMapMovementController,
        ITileMapDataProvider tileMapDataProvider,
        IMachineOpenPopupManager popupManager,
        Slot310JackpotFromChestController jackpotFromChestController,
        ISlotCoinsController coinsController)
    {
        _eventAggregator = eventAggregator;
        _responseProvider = responseProvider;
        _mapContentProvider = mapContentProvider;
        _characterTileMapMovementController = characterTileMapMovementController;
        _tileMapDataProvider = tileMapDataProvider;
        _popupManager = popupManager;
        _jackpotFromChestController = jackpotFromChestController;
        _coinsController = coinsController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        Slot310CharacterUiControl character = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
        
        await _characterTileMapMovementController.WinAsync(character, token);
        
        TileMapWithMovement tileMap = _tileMapDataProvider.GetTileMapWithMovement();
        PrizeInfo prizeInfo = tileMap.GetPrizeInfo();
        // The chest view is found from the prize position and the id as a string, and the tile
        // view from the same position, so both refer to the same prize cell.
        Slot310ChestUiControl chestView = _mapContentProvider.GetPrizeById<Slot310ChestUiControl>(prizeInfo.Position, prizeInfo.Id.ToString());
        ContainerNode tileView = _mapContentProvider.GetTileView(prizeInfo.Position);

        await _jackpotFromChestController.InteractAsync(tileView, chestView, token);

        var jackpotId = prizeInfo.PrizeDescriptions.JackpotId.Value;
        ProgressiveState progressiveState = _responseProvider.Current.GetProgressiveState(jackpotId);

        // TotalWin adds the chest's own coins to the progressive pool, with each cast to long
        // first. For example, coins of 500 and a pool of 1200 give 1700, and that single figure
        // feeds the popup and both coin updates.
        JackpotDescription jackpotDescription = new JackpotDescription
        {
            JackpotId = prizeInfo.PrizeDescriptions.JackpotId.Value,
            TotalWin = (long)prizeInfo.PrizeDescriptions.Coins + (long)progressiveState.coinsPrizePool
        };

        await _popupManager.OpenPopupAsync<Slot310JackpotPopupController, JackpotDescription, Unit>(jackpotDescription, token);

        // The pool reset and the update message come after the popup, so the popup is built from
        // the pool value read before the reset.
        progressiveState.coinsPrizePool = 0;
        _eventAggregator.SendMessage<Slot310JackpotEvents.Update>();
        
        // The chest is hidden and the coins are credited only after the popup call returns, so the
        // balance does not change while the popup is showing.
        chestView.Visible = false;
        _coinsController.UpdateTotalWin(jackpotDescription.TotalWin);
        _coinsController.UpdateBalance(jackpotDescription.TotalWin);
    }
}
