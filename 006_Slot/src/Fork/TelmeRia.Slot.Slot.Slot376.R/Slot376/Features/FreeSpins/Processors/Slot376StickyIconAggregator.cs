/*
 * Picks the sticky icon processor for a free-spins mode, keyed by each processor's FreeSpinType.
 * An explicit mode is used as given, and an empty one is derived from the current spin response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Sticky;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Processors
{
    public class Slot376StickyIconAggregator
    {
        private readonly IDictionary<string, ISlot376StickyIconProcessor> _stickyIconProcessors;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot376StickyIconAggregator(IList<ISlot376StickyIconProcessor> stickyIconProcessors,
            ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            // ToDictionary throws if two processors share a FreeSpinType.
            _stickyIconProcessors = stickyIconProcessors.ToDictionary(x => x.FreeSpinType, x => x);
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _responseProvider = responseProvider;
        }

        public ISlot376StickyIconProcessor GetProcessor(string mode = "")
        {
            if (mode == string.Empty)
            {
                // When the current response is a scatter, the previous mode's EngineMode is used
                // instead of the current one.
                mode = _responseProvider.Current.IsScatter
                    ? _freeSpinsInfoProvider.GetPreviousMode().EngineMode.ToString()
                    : _freeSpinsInfoProvider.GetCurrentMode().EngineMode.ToString();
            }

            // A mode with no registered processor throws KeyNotFoundException.
            return _stickyIconProcessors[mode];
        }
    }
}
