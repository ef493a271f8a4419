/*
 * Booster message with time left and multiplier, matching BoosterInfo's types.
 */
namespace Slots.Common.API.Model.VegasHeist
{
    public class VegasHeistBoosterActivatedMessage
    {
        public long timeLeft;
        public int multiplier;
    }
}
