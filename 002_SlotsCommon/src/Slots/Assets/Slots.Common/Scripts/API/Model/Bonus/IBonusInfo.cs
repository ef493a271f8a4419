namespace Slots.Common.API.Model.Bonus
{
    /// <summary>The time bonus info of a user (BonusInfo).</summary>
    public interface IBonusInfo
    {
    }
}
