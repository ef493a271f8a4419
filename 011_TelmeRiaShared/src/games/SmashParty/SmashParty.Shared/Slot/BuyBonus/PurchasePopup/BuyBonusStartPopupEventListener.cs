/*
 * Reacts to the start popup's play click by showing the purchase popup. The game state machine is
 * resumed only when a bonus was bought.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.BuyBonus.StartPopup;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    public class BuyBonusStartPopupEventListener : ListenerSlotComponent, IListener<BuyBonusStartPopupEvents.PlayButtonClicked>
    {
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine _gameStateMachine;
        private readonly IBuyBonusPurchasePopupShowController _purchasePopupShowController;

        public BuyBonusStartPopupEventListener(IStageHolder stageHolder, IGameStateMachine gameStateMachine, IBuyBonusPurchasePopupShowController purchasePopupShowController)
        {
            _stageHolder = stageHolder;
            _gameStateMachine = gameStateMachine;
            _purchasePopupShowController = purchasePopupShowController;
        }

        public async void Handle(BuyBonusStartPopupEvents.PlayButtonClicked message)
        {
            try
            {
                // The stage's cancellation token ends the wait if the stage is cancelled. That
                // cancellation is swallowed, so the state machine is not resumed.
                var hasBought = await _purchasePopupShowController.ShowAsync(_stageHolder.CurrentStage.StageCancellationToken);
                if (hasBought)
                {
                    // A false result, such as closing without buying or taking the out-of-coins
                    // path, leaves the state machine untouched.
                    _gameStateMachine.Resume();
                }
            }
            catch (OperationCanceledException) {}
        }
    }
}
