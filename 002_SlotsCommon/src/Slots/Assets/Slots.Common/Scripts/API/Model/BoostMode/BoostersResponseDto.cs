/*
 * Carries a single integer booster multiplier.
 */
namespace Slots.Common.API.Model.BoostMode
{
    public class BoostersResponseDto
    {
        public int multiplier;
    }
}
