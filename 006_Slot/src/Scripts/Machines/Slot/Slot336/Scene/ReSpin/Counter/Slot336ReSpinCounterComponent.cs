/*
 * Refreshes the on-screen re-spin counters when a request is made. It uses the counters from the
 * latest spin response or, if there is none yet, from the start-game response. The counts are
 * decremented on that response model itself before it is passed to the counter controller.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using JetBrains.Annotations;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Counter
{
    [UsedImplicitly]
    public class Slot336ReSpinCounterComponent : SlotComponent
    {
        private readonly Slot336ReSpinCounterController _reSpinsCounterController;
        private readonly IResponseProvider<Slot336MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot336MaasStartGameModel> _startGameResponseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        
        public Slot336ReSpinCounterComponent(Slot336ReSpinCounterController reSpinsCounterController,
            IResponseProvider<Slot336MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot336MaasStartGameModel> startGameResponseProvider,
            IGameStateMachine<SpinResponse> stateMachine)
        {
            _reSpinsCounterController = reSpinsCounterController;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _stateMachine = stateMachine;
        }

        #region Methods

        private void OnMakeRequest(Event obj)
        {
            SetCounter();
        }

        private void SetCounter()
        {
            // A non-null spin response always wins. The start-game response is read only while
            // there is no spin response, and it must be non-null then.
            var counterModel = _spinResponseProvider.Current != null
                ? _spinResponseProvider.Current.ReSpinCounters
                : _startGameResponseProvider.Current.ReSpinCounters;

            // This decrements in place on the stored model, so each call lowers the same counters
            // again: a count of 3 shows 2 after one call and 1 after a second. IsActive is not
            // recomputed here.
            counterModel.Counters.ForEach(x =>
            {
                x.Count--;
            });

            _reSpinsCounterController.SetCounter(counterModel);
        }

        #endregion
    }
}
