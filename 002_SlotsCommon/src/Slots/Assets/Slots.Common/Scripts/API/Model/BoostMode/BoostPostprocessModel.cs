/*
 * Reports a booster type as an integer code and the coins it added.
 */
namespace Slots.Common.API.Model.BoostMode
{
    public class BoostPostprocessModel
    {
        public int boosterType;
        public double coinsAdded;
    }
}
