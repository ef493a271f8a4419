/*
 * Five parameterless events for reel and spin stages; their names match members of
 * SharedSlotConstants.Events.Spin, but no payload is carried.
 */
using System;

namespace TelmeRia.Shared.SharedSlot.Environment
{
    public interface ISharedSlotSpinStateAggregator
    {
        event Action ReelsStarted;

        event Action SpinRequestComplete;

        event Action ReelsReadyToStop;

        event Action ReelsStopped;

        event Action ReelsReadyToSpin;
    }
}
