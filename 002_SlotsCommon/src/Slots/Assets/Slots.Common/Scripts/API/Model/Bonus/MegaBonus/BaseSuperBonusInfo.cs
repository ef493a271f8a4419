/*
 * Abstract base that makes subclasses report a maximum win and a segment count.
 */
namespace Slots.Common.API.Model.Bonus
{
    public abstract class BaseSuperBonusInfo
    {
        public abstract double MaxWin { get; }
        public abstract int MaxSegmentsCount { get; }
    }
}
