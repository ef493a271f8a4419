/*
 * Indexes the respin processors by ReSpinType and hands out the one for a game mode. When no mode
 * is given, it uses the mode reported by the respins info provider. Cleanup reaches every
 * registered processor.
 */
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor
{
    public class Slot366ReSpinProcessorsAggregator
    {
        private readonly IDictionary<string, ISlot366ReSpinProcessor> _reSpinProcessors;
        private readonly ISlot366RespinsInfoProvider _reSpinsInfoProvider;
        public Slot366ReSpinProcessorsAggregator(IList<ISlot366ReSpinProcessor> reSpinProcessors, ISlot366RespinsInfoProvider reSpinsInfoProvider)
        {
            // Duplicate ReSpinType values make ToDictionary throw during construction.
            _reSpinProcessors = reSpinProcessors.ToDictionary(x => x.ReSpinType);
            _reSpinsInfoProvider = reSpinsInfoProvider;
        }

        public ISlot366ReSpinProcessor GetProcessor(string gameMode = "")
        {
            // Only the empty default triggers the lookup of the current mode.
            if (gameMode == string.Empty)
            {
                gameMode = _reSpinsInfoProvider.GetCurrentMode().Mode;
            }
            // A mode with no registered processor makes the indexer throw KeyNotFoundException.
            return _reSpinProcessors[gameMode];
        }

        public void Cleanup()
        {
            _reSpinProcessors.Values.ForEach(processor =>
            {
                processor.Cleanup();
            });
        }
    }
}
