/*
 * Holds string constants naming spin action providers and slot workers, grouped into two internal
 * classes in the same namespace.
 */
namespace TelmeRia.Slot.Slot.Slot401.Module
{
    /// <summary>
    /// Each value equals its constant's identifier, so nameof(StopRegularSpin) yields the same
    /// string.
    /// </summary>
    internal class ActionProviders
    {
        public const string StopRegularSpin = "StopRegularSpin";

        public const string StartRegularSpin = "StartRegularSpin";
}

/// <summary>
/// Workers is a sibling of ActionProviders, not nested in it. Its constants likewise hold their own
/// names as values, and internal visibility limits them to this assembly.
/// </summary>
internal class Workers
{
    public const string CompositeSlotStop = "CompositeSlotStop";
    public const string SlotStart = "SlotStart";
    public const string SlotStop = "SlotStop";
    public const string CompositeScatterWorker = "CompositeScatterWorker";
    public const string AfterStopIconAnimationWorker = "AfterStopIconAnimationWorker";
    public const string WinLinesWorker = "WinLinesWorker";
    public const string RegularSpinToIdleWorker = "RegularSpinToIdleWorker";
    public const string UpdateFooterWorker = "UpdateFooterWorker";
    public const string ScatterAnimationWorker = "ScatterAnimationWorker";
    public const string CompositeFreeSpinSlotStop = "CompositeFreeSpinSlotStop";
    public const string StickyTallWildIconAnimationWorker = "StickyTallWildIconAnimationWorker";
    public const string MultiEngineTopTapesReplacerWorker = "MultiEngineTopTapesReplacerWorker";
}
}
