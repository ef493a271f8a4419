/*
 * Runs after a free spin stops: it lowers the free-spins counter display by one from the
 * response's count and puts the walking icons into idle, finishing at once.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot348.Progress.Panel;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers
{
    public class Slot348StickWalkingIconsWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot348IndicatorController _freeSpinsIndicatorController;
        private readonly Slot348WalkingIconsController _walkingIconsController;

        public Slot348StickWalkingIconsWorker(ISlot348IndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider, Slot348WalkingIconsController walkingIconsController)
        {
            _responseProvider = responseProvider;
            _walkingIconsController = walkingIconsController;
            _freeSpinsIndicatorController = indicatorController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The shown value is the FreeSpins list count minus 1, so 5 entries display as 4 and
            // an empty list would display -1.
            _freeSpinsIndicatorController.UpdateFreeSpinsCounter(_responseProvider.Current.FreeSpins.Count - 1);
            _walkingIconsController.ToIdle();
            return Task.CompletedTask;
        }
    }
}
