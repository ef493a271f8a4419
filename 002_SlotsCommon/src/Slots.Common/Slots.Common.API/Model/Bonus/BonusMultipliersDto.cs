/*
 * Immutable bonus multiplier: the constructor sets name, value and duration once, and the get-only
 * properties expose them.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class BonusMultipliersDto
    {
        public BonusMultiplierName Name { get; }
        public double Value { get; }
        public long Duration { get; }
        public BonusMultipliersDto(BonusMultiplierName name, double value, long duration)
        {
            Name = name;
            Value = value;
            Duration = duration;
        }
    }
}
