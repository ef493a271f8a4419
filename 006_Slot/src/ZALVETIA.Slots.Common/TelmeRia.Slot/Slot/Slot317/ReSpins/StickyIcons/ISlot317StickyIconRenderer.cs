using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    /// <summary>
    /// Slot317 sticky icon renderer.
    /// </summary>
    internal interface ISlot317StickyIconRenderer : IDisposable
    {
        /// <summary>
        /// Indicates that reel has sticky icons.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Reel id related to database.
        /// </summary>
        int EngineIndex { get; }

        /// <summary>
        /// Contains positions of the icons.
        /// </summary>
        IList<IconIndex> ExistingPositions { get; }

        /// <summary>
        /// Sticks icons.
        /// </summary>
        Task PreStickIconsAsync(List<List<int>> viewReels, CancellationToken token);

        /// <summary>
        /// Applies multiplier.
        /// </summary>
        Task ApplyMultiplierAsync(int multiplier, CancellationToken token);

        /// <summary>
        /// Applies multiplier.
        /// </summary>
        Task ApplyMultiplierAsync(int multiplier, IList<IconIndex> icons, CancellationToken token);

        /// <summary>
        /// Plays win animation.
        /// </summary>
        Task PlayWinAnimationAsync(CancellationToken token);

        /// <summary>
        /// Sets multiplier with animation for the state.
        /// </summary>
        Task SetMultiplierAsync(string stateName, IList<IconIndex> icons, CancellationToken token);

        /// <summary>
        /// Removes all icons.
        /// </summary>
        void UnStickIcons();
    }
}
