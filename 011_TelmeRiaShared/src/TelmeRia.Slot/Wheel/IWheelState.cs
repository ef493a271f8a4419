/*
 * One phase of wheel motion with an index, duration and interval action; PrepareAction receives
 * the current angle and stop sector, and the state raises angle changes.
 */
namespace TelmeRia.Slot.Wheel;

using System;

using Monosyne.Actions.Interval;

public interface IWheelState
{
    event Action<float> AngleChanged;

    int Index { get; }
    int Duration { get; }
    AbstractIntervalAction Action { get; }

    void PrepareAction(float currentAngle, IWheelSector stopSector);
}
