/*
 * SetMode runs the action assigned to LargeObjectHeapCompactionMode, or does nothing while it is
 * null.
 */
using System;

namespace Slots.Common {
    public static class GcHelper {
        public static Action LargeObjectHeapCompactionMode { get; set; }

        public static void SetMode() => LargeObjectHeapCompactionMode?.Invoke();
    }
}
