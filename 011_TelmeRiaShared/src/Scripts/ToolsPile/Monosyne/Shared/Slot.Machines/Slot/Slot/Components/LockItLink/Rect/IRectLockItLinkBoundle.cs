/*
 * Exposes a disposable boundle's root scene node and its size.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    public interface IRectLockItLinkBoundle: IDisposable
    {
        AbstractNode BoundleRoot { get; }
        Size BoundleSize { get; }
    }
}
