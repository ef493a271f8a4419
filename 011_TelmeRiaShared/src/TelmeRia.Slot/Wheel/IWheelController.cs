/*
 * Drives a wheel: Start is given the sector to stop on, WaitStopAsync returns a sector as a task,
 * and nullable events report the stop and changes of state, sector and angle.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Wheel;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IWheelController : IDisposable
{
    event Action<IWheelSector>? WheelStopped;
    event Action<IWheelState>? StateChanged;
    event Action<IWheelSector>? SectorChanged;
    event Action<float>? AngleChanged;

    IReadOnlyList<IWheelSector> Sectors { get; }
    IReadOnlyList<IWheelState> States { get; }
    ISectorDetector SectorDetector { get; }

    float CurrentAngle { get; }
    /// <summary>
    /// Unlike StopSector, this is nullable, so check it for null before use.
    /// </summary>
    IWheelSector? CurrentSector { get; }

    IWheelSector StopSector { get; }
    IWheelState CurrentState { get; }

    void Start(IWheelSector stopSector);
    Task<IWheelSector> WaitStopAsync();
}
