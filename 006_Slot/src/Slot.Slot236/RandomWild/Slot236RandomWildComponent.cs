using System;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot236.RandomWild;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot236
{
    /// <summary>
    /// Once the reels stop, places the random wilds of the spin (the response's dynamic icons) on the reels; the wilds
    /// of the last spin are cleared when the reels start again.
    /// </summary>
    internal class Slot236RandomWildComponent : ListenerSlotComponent, IRunnerComponent, IListener<TelmeRia.Slot.Events.ReelsEvents.Accelerate>
    {
        private readonly ISlot236RandomWildPlacementController _placementController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot236RandomWildComponent(ISlot236RandomWildPlacementController placementController, IResponseProvider<SpinResponse> responseProvider)
        {
            _placementController = placementController;
            _responseProvider = responseProvider;
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            var wildIndexes = _responseProvider.Current.GetDynamicIconIndexes();
            if (wildIndexes.Count == 0)
            {
                return;
            }

            awaiter.AddRef();
            try
            {
                await _placementController.PlaceAsync(wildIndexes, MachineEnvironment.CancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }

        public void Handle(TelmeRia.Slot.Events.ReelsEvents.Accelerate message)
        {
            _placementController.Clear();
        }
    }
}
