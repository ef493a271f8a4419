/*
 * A state that does nothing: it holds a fixed action, takes its duration from that action and
 * never raises AngleChanged. The controller uses one with index -1 as its starting point.
 */
using System;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Wheel.WheelStates
{
    public class EmptyState : IWheelState
    {
        public int Index { get; }
        public int Duration => (int)Action.DurationInMilliseconds;
        public AbstractIntervalAction Action { get; }
        public event Action<float> AngleChanged;

        public EmptyState(int index, AbstractIntervalAction action)
        {
            Index = index;
            Action = action;
        }

        public void PrepareAction(float currentAngle, IWheelSector stopSector)
        {
        }
    }
}
