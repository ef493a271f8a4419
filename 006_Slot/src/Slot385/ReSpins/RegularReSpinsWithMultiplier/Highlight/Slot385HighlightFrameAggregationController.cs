/*
 * A composite highlight frame controller that forwards every call to the controllers given at
 * construction. Setup starts all of them together and completes once every one has finished.
 * RemoveAll and Dispose call them one by one in array order. With no controllers, setup completes
 * at once.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight
{
    internal class Slot385HighlightFrameAggregationController : ISlot385HighlightFrameController
    {
        private readonly ISlot385HighlightFrameController[] _highlightFrameControllers;

        public Slot385HighlightFrameAggregationController(
            params ISlot385HighlightFrameController[] highlightFrameControllers)
        {
            _highlightFrameControllers = highlightFrameControllers;
        }

        public Task CreateAndSetupAsync(CancellationToken token)
        {
            return Task.WhenAll(_highlightFrameControllers
                .Select(i => i.CreateAndSetupAsync(token).WithCancellation(token)));
        }

        public void RemoveAll()
        {
            _highlightFrameControllers.ForEach(i => i.RemoveAll());
        }

        public void Dispose()
        {
            _highlightFrameControllers.ForEach(i => i.Dispose());
        }
    }
}
