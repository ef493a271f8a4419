/*
 * Plays a coin prize won on the map. The character plays its win animation, and the coins view at
 * the prize position plays its win together with the prize effect, a floating amount text and two
 * sounds. A coins popup then shows the amount, after which the view is hidden and the amount is
 * credited to total win and balance. Each lookup appends a label and value to a breadcrumb string,
 * so when a NullReferenceException is caught, the report shows how far the sequence got. That case
 * is sent to the feature error stream and the logger and ends in a generic error popup instead of
 * a credit.
 */
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Coins;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins.Popup;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Effects;
using TelmeRia.Slot.Slot.Slot310.Map.Sounds;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Analytics.EventStreaming;
using XLog;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Coins;

public class Slot310WinCoinsWorker : IWorker
{
    /// <summary>
    /// Logger named after this worker. It is used only when a NullReferenceException is caught.
    /// </summary>
    private Logger Log = LogManager.Default.GetLogger("Slot310WinCoinsWorker");
    
    private readonly Slot310TileMapConfig _mapConfig;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IFeaturesErrorsEventStream _featuresErrorsEventStream;
    private readonly IMachineOpenPopupManager _machineOpenPopupManager;
    private readonly Slot310PrizeTextEffectController _textEffectController;
    private readonly Slot310TileMapContentProvider _mapContentProvider;
    private readonly IMachineOpenPopupManager _popupManager;
    private readonly Slot310MapSoundController _soundController;
    private readonly Slot310PrizeEffectController _effectController;
    private readonly ISlot310CharacterTileMapMovementController _characterTileMapMovementController;
    private readonly ITileMapDataProvider _tileMapDataProvider;
    private readonly ISlotCoinsController _coinsController;

    public Slot310WinCoinsWorker(Slot310TileMapConfig mapConfig, 
        IResponseProvider<SpinResponse> responseProvider,
        IFeaturesErrorsEventStream featuresErrorsEventStream,
        IMachineOpenPopupManager machineOpenPopupManager,
        Slot310PrizeTextEffectController textEffectController,
        Slot310TileMapContentProvider mapContentProvider,
        IMachineOpenPopupManager popupManager,
        Slot310MapSoundController soundController,
        Slot310PrizeEffectController effectController,
        ISlot310CharacterTileMapMovementController characterTileMapMovementController,
        ITileMapDataProvider tileMapDataProvider,
        ISlotCoinsController coinsController)
    {
        _mapConfig = mapConfig;
        _responseProvider = responseProvider;
        _featuresErrorsEventStream = featuresErrorsEventStream;
        _machineOpenPopupManager = machineOpenPopupManager;
        _textEffectController = textEffectController;
        _mapContentProvider = mapContentProvider;
        _popupManager = popupManager;
        _soundController = soundController;
        _effectController = effectController;
        _characterTileMapMovementController = characterTileMapMovementController;
        _tileMapDataProvider = tileMapDataProvider;
        _coinsController = coinsController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
        // Filled step by step inside the try, so its content at the moment of a failure marks the
        // last lookup that succeeded.
        StringBuilder errorMessage = new StringBuilder();
        try
        {
            Slot310CharacterUiControl character = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            errorMessage.Append($"character: {character}; ");
            await _characterTileMapMovementController.WinAsync(character, token);
            // Prize info is read after the character animation finishes, and it comes from the
            // tile map data provider rather than from the spin response.
            Shared.TileMapInfra.Models.MovementTileMap.PrizeInfo prizeInfo = _tileMapDataProvider.GetTileMapWithMovement().GetPrizeInfo();
            errorMessage.Append($"prizeId: {prizeInfo.Id}; ");
            errorMessage.Append($"prizePosition: ({prizeInfo.Position.Column}, {prizeInfo.Position.Row}); ");
            errorMessage.Append($"prizeType: {prizeInfo.Type}; ");
            Slot310CoinsUiControl coinsView = _mapContentProvider.GetPrizeById<Slot310CoinsUiControl>(prizeInfo.Position, prizeInfo.Id.ToString());
            errorMessage.Append($"coinsView: {coinsView}; ");
            Monosyne.Scene.V3.ContainerNode tileView = _mapContentProvider.GetTileView(prizeInfo.Position);
            errorMessage.Append($"tileVie: {tileView}; ");
            
            // Empty resets the prize effect before its view is attached to this tile, and the text
            // effect view is attached next to it.
            _effectController.Empty();
            tileView.AddChild(_effectController.View);
            tileView.AddChild(_textEffectController.View);
            // The same whole-coin amount drives the floating text, the popup text and both coin
            // updates.
            long coinsWin = (long)prizeInfo.PrizeDescriptions.Coins.Value;
            _textEffectController.SetText(coinsWin.ToCommaSeparatedString());
            // All five animations and sounds start together, and the detaching below waits for the
            // slowest of them.
            await Task.WhenAll(_effectController.IdleAsync(token), coinsView.WinAsync(token), _textEffectController.WinAsync(token), _soundController.PrizeTextWinAsync(token), _soundController.PrizeCoinsWinAsync(token));
            
            _effectController.Empty();
            tileView.RemoveChild(_effectController.View);
            tileView.RemoveChild(_textEffectController.View);

            // The coins view is hidden and the amount is credited only after the popup call
            // returns.
            await _popupManager.OpenPopupAsync<Slot310CoinsPopupController, string, Unit>(coinsWin.ToCommaSeparatedString(), token);
            coinsView.Visible = false;
            _coinsController.UpdateTotalWin(coinsWin);
            _coinsController.UpdateBalance(coinsWin);
        }
        catch (System.NullReferenceException ex)
        {
            // The prize position is read again, this time from the current spin response, and
            // passed through the map config's walkable-to-whole-map column and row conversions.
            // The logged position can then be compared with the breadcrumb position taken from the
            // tile map.
            var currentPrizePosition = _responseProvider.Current.GetTileMapMovementFeature().PrizeInfo.Position;
            errorMessage.Append($"currentPrizePosition: ({_mapConfig.GetWalkableColumnToWholeMapColumn(currentPrizePosition.Column)}, {_mapConfig.GetWalkableRowToWholeMapRow(currentPrizePosition.Row)}); ");
            string error = errorMessage.ToString();
            // The breadcrumb string is sent as the error payload under the FS310_UpdateCoinPrize
            // type and also written to the log before the error popup opens.
            _featuresErrorsEventStream.LogFeatureError(GameErrorsEventType.FS310_UpdateCoinPrize, error, "Slot310");
            Log.Error(error);
            await _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token);
        }
    }
}
