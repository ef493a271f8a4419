using System;

using Android.App;
using Android.Content;
using Android.OS;

namespace ZALVETIA.Android.Common
{
    /// <summary>
    /// The game's activity and its lifecycle, for services that follow it (SDKs that need the activity's results,
    /// its saved state, or to stop with it).
    /// </summary>
    public interface IActivityLifecycle
    {
        event Action<Bundle> Created;
        event Action Stopped;
        event Action Resumed;
        event Action Paused;
        event Action Destroyed;
        event Action<int, Result, Intent> Resulted;
        event Action<Bundle> StateSaved;

        Activity Activity { get; }
    }
}
