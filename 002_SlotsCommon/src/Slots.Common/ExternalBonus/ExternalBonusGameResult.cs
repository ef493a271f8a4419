namespace Slots.Common.ExternalBonus
{
    public enum ExternalBonusGameResult
    {
        Failed,
        ResourcesNotReady,
        Canceled,
        Finished
    }
}
