/*
 * Sends an UpdateCount message after each free spin. The message is built from the current spin
 * response when the free spin state is exited.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Counter
{
    public class Slot369FreeSpinsCounterComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;

        public Slot369FreeSpinsCounterComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Subscribe and Unsubscribe must be paired. Subscribing twice without an Unsubscribe in
        /// between would send each update twice.
        /// </summary>
        public override void Subscribe()
        {
            _stateMachine.FreeSpin.Exited += OnFreeSpin;
        }

        public override void Unsubscribe()
        {
            _stateMachine.FreeSpin.Exited -= OnFreeSpin;
        }

        private void OnFreeSpin()
        {
            SpinResponse response = _responseProvider.Current;

            // The count sent is one below FreeSpins.Count, and the multiplier is one above
            // IncreasingFreeSpinMultiplier. With 5 free spins and a multiplier of 2 in the
            // response, it sends 4, TotalFreeSpins and 3. The send is not awaited.
            _eventAggregator.SendMessageAsync(
                new UpdateCount(
                    response.FreeSpins.Count - 1,
                    response.TotalFreeSpins,
                    response.IncreasingFreeSpinMultiplier + 1));
        }
    }
}
