/*
 * Carries a whole-number treat points amount that is set once in the constructor.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.Model
{
    public class TreatPointsBenefitInfo
    {
        public int Amount { get; }

        public TreatPointsBenefitInfo(int amount)
        {
            Amount = amount;
        }
    }
}
