/*
 * Picks the respin collector controller that handles the current respin mode, keyed by each
 * collector's ReSpinType name.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.EndCollect
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

    public class Slot366RespinCollectorsAggregator
    {
        private readonly IDictionary<string, Slot366ReSpinCollectorController> _reSpinCollectors;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;
        public Slot366RespinCollectorsAggregator(IList<Slot366ReSpinCollectorController> reSpinCollectors, ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _respinsInfoProvider = respinsInfoProvider;
            // ToDictionary throws if two collectors share a ReSpinType.
            _reSpinCollectors = reSpinCollectors.ToDictionary(x => x.ReSpinType, x => x);
        }
        public Slot366ReSpinCollectorController GetCollector()
        {
            // Engine mode 2 selects the single-game collector. Any other value, or no current mode
            // at all, selects the double-game one. A name with no registered collector throws on
            // lookup.
            var currentResponseType = _respinsInfoProvider.GetCurrentMode()?.EngineMode == 2
                ? "ReSpinsSingleGameMode"
                : "ReSpinsDoubleGameMode";
            return _reSpinCollectors[currentResponseType];
        }
    }
}
