namespace TelmeRia.Slot.Actions
{
    /// <summary>
    /// Build action type.
    /// </summary>
    public enum BuildType
    {
        Standalone,
        Sequential,
        Parallel,
        Series,
        Regular,
        Fast,
        All,
        Basic,
        Enqueue,
        PlayNow,
        Incremental,
        Eager,
        Async,
        Sync,
        Freespin,
        WithoutWaitUnfreezeReels,
        Default,
        Instant,
        FastAndSimpleAction,
        Reels,
        FullReel,
        OnDemand,
        SkipForceStop,
        SkipPredicate,
        FastSpin,
        StopWithoutWait
    }
}
