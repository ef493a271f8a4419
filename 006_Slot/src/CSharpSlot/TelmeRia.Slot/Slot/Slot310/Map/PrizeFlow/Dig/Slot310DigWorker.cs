/*
 * Plays the dig step on the map and then places the prize. The character digs, then plays a win or
 * lose reaction chosen by the AnyPrizeWinAfterDig condition. Finally the prize factory creates the
 * prize at the position and id read from the tile map data. The prize is created whichever
 * reaction played.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Storage;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Dig;

public class Slot310DigWorker : IWorker
{
    private readonly ICondition _anyPrizeWinAfterDig;
    private readonly ITileMapStorage _mapStorage;
    private readonly ITileMapDataProvider _tileMapDataProvider;
    private readonly Slot310TileMapPrizeFactory _tileMapPrizeFactory;
    private readonly Slot310TileMapContentProvider _mapContentProvider;
    private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;

    public Slot310DigWorker(ITileMapDataProvider tileMapDataProvider, 
        Slot310TileMapPrizeFactory tileMapPrizeFactory,
        Slot310TileMapContentProvider mapContentProvider,
        ISlot310CharacterTileMapMovementController characterTileMapMovementController,
        IConditionProvider conditionProvider,
        ITileMapStorage mapStorage)
    {
        _tileMapDataProvider = tileMapDataProvider;
        _tileMapPrizeFactory = tileMapPrizeFactory;
        _mapContentProvider = mapContentProvider;
        _characterTileMapMovementController = characterTileMapMovementController;
        _mapStorage = mapStorage;
        // The condition is fetched by name once, here, but IsSatisfied is evaluated again on each
        // DoWorkAsync call.
        _anyPrizeWinAfterDig = conditionProvider.GetCondition<ICondition>("AnyPrizeWinAfterDig");
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        Slot310CharacterUiControl character = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
        await _characterTileMapMovementController.DigAsync(character, token);
        // Only one of the two reactions is started and awaited, chosen by the condition at this
        // moment.
        await (_anyPrizeWinAfterDig.IsSatisfied()
            ? _characterTileMapMovementController.WinAfterDigAsync(character, token)
            : _characterTileMapMovementController.LoseAfterDigAsync(character, token));
        
        // The map model comes from storage, and the prize position and id come from the data
        // provider. Both are read after the reaction animation ends.
        TileMapNode mapModel = _mapStorage.Get();
        Shared.TileMapInfra.Models.MovementTileMap.PrizeInfo prizeInfo = _tileMapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
        await _tileMapPrizeFactory.CreateAndSetupById(mapModel, prizeInfo.Position, prizeInfo.Id, token);
    }
}
