/*
 * Picks the fallen icon prize processor for a prize type from a fixed list.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    public class FallenIconPrizeProcessorProvider : IFallenIconPrizeProcessorProvider
    {
        private readonly IList<IFallenIconPrizeProcessor> _processoers;

        public FallenIconPrizeProcessorProvider(IList<IFallenIconPrizeProcessor> processors)
        {
            _processoers = processors;
        }

        public IFallenIconPrizeProcessor GetProcessor(int prizeType)
        {
            // The first match in list order wins, so a catch-all processor placed early hides
            // later ones; if nothing matches, First throws InvalidOperationException.
            return _processoers.First(i => i.CanProcessType(prizeType));
        }
    }
}
