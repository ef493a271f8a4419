/*
 * Declares a disposable slot 348 re-spin icon with its scene node, a settable id and type, an idle
 * state, and an asynchronous win animation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons;

public interface ISlot348ReSpinIcon : IDisposable
{
    AbstractNode Node { get; }
    
    int IconId { get; set; }
    
    Slot348ReSpinIconTypes IconType { get; set; }
    
    void IdleState();
    
    Task WinAnimationAsync(CancellationToken token);
}
