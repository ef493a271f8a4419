/*
 * Settable content id, type and win amount for a sector, with events for win and type changes; it
 * is disposable.
 */
using System;

namespace TelmeRia.Slot.Wheel.SectorContent;

public interface IWheelSectorContent : IDisposable
{
    event Action<long> WinAmountChanged;
    event Action<int> ContentTypeChanged;

    int ContentId { get; set; }
    int ContentType { get; set; }
    long WinAmount { get; set; }
}
