namespace Slots.Common.API.Model.Bonus
{
    /// <summary>
    /// The state of a timed bonus: its interval, the time left to the next one and its amount.
    /// </summary>
    public interface IBonusInfo
    {
        long Interval { get; }
        long TimeToNextBonus { get; }
        int SpecialBonusCounter { get; }
        long Amount { get; }
    }
}
