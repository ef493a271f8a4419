/*
 * Drives a cursor scene node by posting named events to its state machine, and turns the node's
 * "collision" event into a plain .NET event. The filter is added in the constructor, so handlers
 * subscribed later still receive collisions.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Shared.Slot.Wheel
{
    public class WheelCursorControllerBase
    {
        private readonly ControlNode _cursor;

        public WheelCursorControllerBase(ControlNode cursor)
        {
            this._cursor = cursor;
            cursor.EventFilters.Add(new EventFilterByEventName("collision", () =>
            {
                // The null-conditional invoke means collisions that arrive with no subscriber are
                // ignored.
                Collision?.Invoke();
            }));
        }

        public event Action Collision;

        public void ToIdle()
        {
            _cursor.PostStateMachineEvent("idle");
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction GetDropAction()
        {
            // Unlike ToIdle and Reset, this hands back an interval action for the "anim" event, so
            // the caller can run or sequence it.
            return _cursor.PostStateMachineEventAndWait("anim");
        }

        public void Reset()
        {
            _cursor.PostStateMachineEvent("appear");
        }
    }
}
