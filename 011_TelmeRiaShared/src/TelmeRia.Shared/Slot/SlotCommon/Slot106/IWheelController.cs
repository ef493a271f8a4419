/*
 * Starts and stops a wheel; Stop hands back an int through its out parameter, and events report
 * sector changes and the stop.
 */
using System;

namespace TelmeRia.Slot.SlotCommon.Slot106;

public interface IWheelController : IDisposable
{
    event Action<int> SectorChanged;
    event Action WheelStopped;

    void Start(int acceleration, float frequency);
    void Stop(int sector, int deceleration, out int interval);
}
