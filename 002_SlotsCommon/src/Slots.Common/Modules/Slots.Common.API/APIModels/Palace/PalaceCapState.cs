/*
 * Holds a single PalaceReachedStarsAmountType value in a public field.
 */
namespace Slots.Common.API.Model.Palace
{
    public class PalaceCapState
    {
        public PalaceReachedStarsAmountType type;
    }
}
