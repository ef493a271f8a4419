/*
 * Checks whether the client's last known character position matches the start tile the tile-map
 * data provider reports. If they match, or the bounds controller says the character was
 * repositioned, the method just returns. Otherwise it shows the something-went-wrong popup and
 * ends by throwing a cancellation, so the awaiting caller does not go on with mismatched state.
 */
namespace TelmeRia.Slot.Slot.Slot310.Desync
{
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.SomethingWentWrong;
    using TelmeRia.Shared.TileMapInfra.DataProvider;
    using TelmeRia.Slot.Slot.Slot310.Map.Factory;
    using Monosyne;
    using Monosyne.Scene.V3.Iso;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot310DesyncController
    {
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        private readonly ITileMapDataProvider _dataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        public Slot310DesyncController(
            Slot310TileMapOptimizationBoundsController optimizationBoundsController,
            ITileMapDataProvider dataProvider,
            IMachineOpenPopupManager machineOpenPopupManager)
        {
            _optimizationBoundsController = optimizationBoundsController;
            _dataProvider = dataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;
        }

        public async Task DesyncProcessAsync(CancellationToken token)
        {
            var start = _dataProvider.GetTileMapWithMovement().Start;
            var lastPosition = _optimizationBoundsController.LastCharacterPosition;
            var characterWasRepositioned = _optimizationBoundsController.CharacterWasRepositioned;
            // Either condition is enough to return. A repositioned character is accepted even when
            // its last position differs from the start tile.
            if (TileIndex.Equals(ref lastPosition, ref start) || characterWasRepositioned) return;

            // The popup is awaited until it closes, using the caller's token, and is tagged as a
            // blocking action whose source is slot logic.
            await _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                token, Slots.Common.BlockingAction.BlockingActionCommandType.SlotSomethingWentWrongPopupController, true,
                Slots.Common.BlockingAction.BlockingActionSource.SlotLogic);

            // This throw runs only after the popup closes. The caller's awaited chain then ends as
            // a cancellation and not as a normal completion.
            throw new OperationCanceledException();
        }
    }
}
