namespace Slots.Common.ExternalBonus
{
    public enum ExternalBonusGameResult
    {
        Failed,
        ResourcesNotReady,
        Canceled,
        Finished,
        // the names another version of the bonus games reads (slot 384's)
        Cancelled = Canceled,
        Won = Finished,
        Error = Failed
    }
}
