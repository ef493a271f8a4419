/*
 * Runs several sticky icon processors in sequence over the same icon positions, awaiting each one
 * before the next starts. Their animations therefore play one after another, in the order the
 * processors were passed to the constructor.
 */
using TelmeRia.Core.BaseGame;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors
{
    public class CompositeStickyIconProcessor : IStickyIconProcessor
    {
        private readonly IStickyIconProcessor[] _processors;

        //Constructor
        public CompositeStickyIconProcessor(params IStickyIconProcessor[] processors)
        {
            _processors = processors;
        }

        //Process all icons
        public async Task RunIconAnimationsAsync(IEnumerable<IconIndex> iconIndexes, CancellationToken token)
        {
            foreach (var processor in _processors)
            {
                // Every processor receives the same iconIndexes instance and the same token.
                await processor.RunIconAnimationsAsync(iconIndexes, token);
            }
        }
    }
}
