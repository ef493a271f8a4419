/*
 * Fallback prize processor that claims every prize type and simply collects the icon's prize.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Components.FallenIcons
{
    public class NullFallenIconPrizeProcessor : IFallenIconPrizeProcessor
    {
        private readonly IList<int> _prizeTypes;

        public NullFallenIconPrizeProcessor(IList<int> prizeTypes)
        {
            _prizeTypes = prizeTypes;
        }


        /// <summary>
        /// Returning true for any type makes it a catch-all in FallenIconPrizeProcessorProvider, so
        /// it belongs last in the list.
        /// </summary>
        public bool CanProcessType(int prizeType)
        {
            return true;
        }

        public Task ProcessAsync(IFallenIcon icon, CancellationToken token)
        {
            icon.CollectPrize();
            // The work is synchronous, and the token is not observed.
            return Task.CompletedTask;
        }
    }
}
