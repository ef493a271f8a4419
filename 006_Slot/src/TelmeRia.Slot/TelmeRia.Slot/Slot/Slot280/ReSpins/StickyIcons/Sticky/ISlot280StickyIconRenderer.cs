/*
 * Declares a disposable sticky icon renderer identified by Id, with a settable active flag and a
 * sticked-icons flag. It pre-sticks icons from nested view reels, unsticks them and plays an
 * asynchronous win animation. A controller creates the renderers and unsticks icons.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky
{
    internal interface ISlot280StickyIconRenderer : IDisposable
    {
        int Id { get; }

        bool IsActive { get; set; }
        bool HasStickedIcons { get; }

        void PreStickIcons(List<List<int>> viewReels);

        void UnStickIcons();

        Task PlayWinAnimationAsync(CancellationToken token);
    }

    internal interface ISlot280StickyIconRendererController
    {
        void CreateStickyRenderers();
        void UnStickIcons();
    }
}
