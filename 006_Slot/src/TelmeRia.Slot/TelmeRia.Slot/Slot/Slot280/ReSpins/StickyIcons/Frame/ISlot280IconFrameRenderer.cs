/*
 * Declares a disposable renderer that removes its frames, and a controller that creates renderers
 * and removes all frames.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame
{
    internal interface ISlot280IconFrameRenderer : IDisposable
    {
        void RemoveFrames();
    }

    internal interface ISlot280IconFrameRendererController
    {
        void CreateFrameRenderers();
        void RemoveAllFrames();
    }
}
