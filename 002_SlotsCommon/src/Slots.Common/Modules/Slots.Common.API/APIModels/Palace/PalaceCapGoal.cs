
/*
 * Pairs a currency id with a numeric cap, as public fields.
 */
namespace Slots.Common.API.Model.Palace
{
    public class PalaceCapGoal
    {
        public int currencyId;
        public double cap;

    }
}
