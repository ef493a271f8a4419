using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet.Workers
{
    /// <summary>
    /// After a spin: the wild progress by bet (its panel and the reels' badges) shows the spin's progress.
    /// </summary>
    public class Slot376WildProgressByReelUpdateWorker : IWorker
    {
        private readonly ISlot376SpinProgressController _spinProgressController;
        private readonly ISlotStateProvider _slotStateProvider;

        public Slot376WildProgressByReelUpdateWorker(ISlot376SpinProgressController spinProgressController,
            ISlotStateProvider slotStateProvider)
        {
            _spinProgressController = spinProgressController;
            _slotStateProvider = slotStateProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _spinProgressController.UpdateStateAsync(token, _slotStateProvider.IsFreespins);
        }
    }
}
