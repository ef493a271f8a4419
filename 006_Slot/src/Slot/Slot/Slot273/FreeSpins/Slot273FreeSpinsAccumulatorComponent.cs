/*
 * Refreshes the free spins counter text whenever an UpdateCount message arrives. It listens on the
 * event aggregator only between Initialize and Deinitialize. For each message it reads the total
 * and current free spins from the latest spin response. It turns them into display strings and
 * hands them to the accumulator controller, which writes them into the scene.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot273.FreeSpins
{
    public class Slot273FreeSpinsAccumulatorComponent : EnvironmentComponent,
            IListener<UpdateCount>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot273FreeSpinsAccumulatorController _animationController;
        private readonly Core.ReelNetAPI.IResponseProvider<SpinResponse> _responseProvider;

        public Slot273FreeSpinsAccumulatorComponent(IEventAggregator eventAggregator, Core.ReelNetAPI.IResponseProvider<SpinResponse> responseProvider,
            Slot273FreeSpinsAccumulatorController animationController)
        {
            _animationController = animationController;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _eventAggregator.AddListener(this);
        }

        public override void Deinitialize()
        {
            _eventAggregator.RemoveListener(this);
            base.Deinitialize();
        }

        private void UpdateFreeSpinsWinAmount()
        {
            var totalFreeSpinsCount = _responseProvider.Current.TotalFreeSpins;
            // With TotalFreeSpins 5 and CurrentFreeSpins 5 the shown number is 1; with
            // CurrentFreeSpins 1 it is 5.
            var currentFreeSpinsCount = totalFreeSpinsCount - _responseProvider.Current.CurrentFreeSpins + 1; // We add 1 so that it doesn't say that we are on 0/5 FreeSpins
            _animationController.UpdateFreeSpinsWinAmount(totalFreeSpinsCount.ToString(), currentFreeSpinsCount.ToString());
        }

        /// <summary>
        /// The message content is not read; the numbers always come from the current spin response.
        /// </summary>
        public void Handle(UpdateCount message)
        {
            UpdateFreeSpinsWinAmount();
        }
    }
}
