/*
 * Slot component that starts the start-slot flow each time the game state machine enters InitGame.
 * Subscribe attaches PreparePopup after the base call and Unsubscribe detaches it before the base
 * call. Dispose cancels the shared token so that a flow still running sees the cancellation.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using System;
using System.Threading;

namespace TelmeRia.Shared.Popups.StartSlot
{
    public class StartSlotComponent : SlotComponent
    {
        private readonly IStartSlotController _startSlotController;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        public StartSlotComponent(IStartSlotController startSlotController, IGameStateMachine<SpinResponse> gameStateMachine)
        {
            _startSlotController = startSlotController;
            _gameStateMachine = gameStateMachine;
        }


        public override void Subscribe()
        {
            base.Subscribe();
            _gameStateMachine.InitGame.ParamedEntering += PreparePopup;
        }

        public override void Unsubscribe()
        {
            _gameStateMachine.InitGame.ParamedEntering -= PreparePopup;
            base.Unsubscribe();
        }

        public override void Dispose()
        {
            // Cancel comes before Dispose so that pending work sees the cancellation before the
            // source is released.
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// This is an async void event handler. Only OperationCanceledException is caught here, so
        /// a cancellation triggered by Dispose ends the flow quietly.
        /// </summary>
        public async void PreparePopup(SpinResponse current, SpinResponse previous)
        {
            try
            {
                await _startSlotController.StartAsync(_cancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
