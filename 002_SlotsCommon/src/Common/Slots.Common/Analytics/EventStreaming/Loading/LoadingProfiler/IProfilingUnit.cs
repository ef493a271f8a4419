/*
 * A profiling unit that can be disposed and can also be canceled through Cancel.
 */
using System;

namespace Slots.Common.Analytics.EventStreaming.Loading.LoadingProfiler
{
    public interface IProfilingUnit : IDisposable
    {
        void Cancel();
    }
}
