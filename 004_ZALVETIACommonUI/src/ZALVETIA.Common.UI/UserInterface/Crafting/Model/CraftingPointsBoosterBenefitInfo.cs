/*
 * Holds a single hours value, set once through the constructor and read-only afterwards.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Model
{
    public class CraftingPointsBoosterBenefitInfo
    {
        public double Hours { get; }

        public CraftingPointsBoosterBenefitInfo(double hours)
        {
            Hours = hours;
        }
    }
}
