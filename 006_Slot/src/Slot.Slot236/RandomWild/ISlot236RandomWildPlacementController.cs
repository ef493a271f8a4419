using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot236.RandomWild
{
    /// <summary>
    /// Places the random wilds of a spin on the reels, and clears them away.
    /// </summary>
    public interface ISlot236RandomWildPlacementController
    {
        Task PlaceAsync(IList<IconIndex> wildIndexes, CancellationToken token);

        void Clear();
    }
}
