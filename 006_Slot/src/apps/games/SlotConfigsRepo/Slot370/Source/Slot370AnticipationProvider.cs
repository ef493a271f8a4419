/*
 * Turns off reel anticipation during free spins by handing back a NullReelAnticipator for every
 * reel. Outside free spins, the base provider builds the anticipator.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;

namespace TelmeRia.Slot.Slot.Slot370.ActionProviders
{
    public class Slot370AnticipationProvider : AnticipationProvider
    {
        private readonly ISlotStateProvider _slotStateProvider;
        public Slot370AnticipationProvider(IReelAnticipatorFactory anticipatorFactory, ISlotStateProvider slotStateProvider) : base(anticipatorFactory)
        {
            _slotStateProvider = slotStateProvider;
        }

        public override async Task<IReelAnticipator> GetAnticipationAsync(int reelIndex, CancellationToken token)
        {
            // The state is checked on each call, so anticipation comes back as soon as free spins
            // end.
            if (_slotStateProvider.IsFreespins) return new NullReelAnticipator();
            return await base.GetAnticipationAsync(reelIndex, token);
        }
    }
}
