using System.Threading;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.FooterEvents;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Modules
{
    /// <summary>
    /// 310's footer asks before it changes the bet (BetChangeRequest): while the map of the bet holds progress (moves
    /// made, as the registrar's DoesMapHaveProgress condition reads it) the player confirms first
    /// (Slot310ChangeBetPopupController), and after a confirmed change the map is reset for the new bet
    /// (Slot310ChangeBetProcessController); without progress the bet changes at once. Written from the module's
    /// registration and the footer's request.
    /// </summary>
    public class Slot310ChangeBetConfirmationComponent : ListenerSlotComponent, IListener<BetChangeRequest>
    {
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot310ChangeBetProcessController _processController;

        public Slot310ChangeBetConfirmationComponent(
            ITileMapDataProvider tileMapDataProvider,
            IMachineOpenPopupManager openPopupManager,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator,
            Slot310ChangeBetProcessController processController)
        {
            _tileMapDataProvider = tileMapDataProvider;
            _openPopupManager = openPopupManager;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
            _processController = processController;
        }

        public async void Handle(BetChangeRequest message)
        {
            if (!DoesMapHaveProgress())
            {
                message.ChangeBetAction.Invoke();
                return;
            }

            CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
            _eventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            var confirmed = await _openPopupManager.OpenPopupAsync<Slot310ChangeBetPopupController, Unit, bool>(
                Unit.Nothing, token, BlockingActionCommandType.ShowChangeBetPopup, true, BlockingActionSource.Machine);
            if (confirmed)
            {
                message.ChangeBetAction.Invoke();
                await _processController.ProcessAsync(token);
            }

            _eventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        private bool DoesMapHaveProgress()
        {
            var tileMapWithMovement = _tileMapDataProvider.GetTileMapWithMovement();
            var tileMap = TileMapWithMovement.IsNone(tileMapWithMovement)
                ? _tileMapDataProvider.GetTileMapModel()
                : tileMapWithMovement.Map;
            var moves = tileMap?.CompletedMoves?.Moves;
            return moves != null && moves.Count > 0;
        }
    }
}
