/*
 * Hooks anticipation into the game state machine. While subscribed, each entry into the
 * make-request state runs the free-spins and cash-falls controllers on the response's view reels.
 * It then asks the anticipator holder to start every reel's anticipator under the current stage's
 * cancellation token. Subscribe and Unsubscribe must be paired on the same make-request state so
 * the handler is never attached twice.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.Config;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321.Anticipation
{
    public class Slot321AnticipationComponent : SlotComponent
    {
        private readonly Slot321AnticipatorHolder _anticipatorHolder;
        private readonly IStageHolder _stageHolder;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IAnticipationController _freeSpinsAnticipatorController;
        private readonly IAnticipationController _cashFallsAnticipatorController;

        public Slot321AnticipationComponent(
            Slot321AnticipatorHolder anticipatorHolder,
            IStageHolder stageHolder,
            IGameStateMachine<SpinResponse> stm,
            IAnticipationController freeSpinsAnticipatorController,
            IAnticipationController cashFallsAnticipatorController)
        {
            _anticipatorHolder = anticipatorHolder;
            _stageHolder = stageHolder;
            _stm = stm;
            _freeSpinsAnticipatorController = freeSpinsAnticipatorController;
            _cashFallsAnticipatorController = cashFallsAnticipatorController;
        }

        public override void Subscribe()
        {
            // The ! assumes GetMakeRequest returns a state here; a null would throw
            // NullReferenceException on the event access.
            _stm
                .GetMakeRequest()!
                .ParamedEntered += OnMakeRequestEntered;
        }

        public override void Unsubscribe()
        {
            _stm
                .GetMakeRequest()!
                .ParamedEntered -= OnMakeRequestEntered;
        }

        /// <summary>
        /// The state machine cannot await an async void handler, so stage cancellation is caught
        /// here; only OperationCanceledException is caught.
        /// </summary>
        private async void OnMakeRequestEntered(SpinResponse current, SpinResponse previous)
        {
            // Both controllers process the view reels before the holder starts, in a fixed order:
            // free spins first, then cash falls.
            _freeSpinsAnticipatorController.ProcessAnticipation(current.ViewReels);
            _cashFallsAnticipatorController.ProcessAnticipation(current.ViewReels);
            try
            {
                await _anticipatorHolder.StartAllAnticipatorsAsync(_stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }
    }
}
