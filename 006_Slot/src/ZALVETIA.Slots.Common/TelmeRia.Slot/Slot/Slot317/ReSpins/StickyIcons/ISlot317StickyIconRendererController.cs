using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal interface ISlot317StickyIconRendererController
    {
        /// <summary>
        /// Icon positions by engine indexing.
        /// </summary>
        IDictionary<int, IList<IconIndex>> ExistingPosition { get; }

        /// <summary>
        /// Checks Icon Exist by the reel.
        /// </summary>
        bool IsIconExist(int engineIndex, int reel);

        /// <summary>
        /// Creates renderer.
        /// </summary>
        void CreateStickyRenderers();

        /// <summary>
        /// Pre Statement icons.
        /// </summary>
        Task PreStickIconsAsync(int mode, SpinResponse response, CancellationToken token);

        /// <summary>
        /// Apply multiplier.
        /// </summary>
        Task ApplyMultiplierAsync(int multiplier, CancellationToken token);

        /// <summary>
        /// Plays sticky icon win animation.
        /// </summary>
        Task PlayWinAnimationAsync(int mode, CancellationToken token);

        /// <summary>
        /// Sets the multiplier.
        /// </summary>
        Task SetMultiplierAsync(int mode, int engineIndex, string stateName, IList<IconIndex> positions,
            CancellationToken token);

        /// <summary>
        /// Multiplies stickyIcons
        /// </summary>
        Task ApplyMultiplierAsync(int mode, int engineIndex, int multiplier, IList<IconIndex> positions,
            CancellationToken token);

        /// <summary>
        /// Removes multiplier animation.
        /// </summary>
        void UnStickIcons();
    }
}
