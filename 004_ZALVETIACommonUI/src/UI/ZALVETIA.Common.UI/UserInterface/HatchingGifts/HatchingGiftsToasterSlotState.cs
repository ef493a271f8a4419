/*
 * States of a hatching gifts toaster slot: empty, hatched or timer.
 */
namespace ZALVETIA.Common.UI.UserInterface.HatchingGifts
{
    public enum HatchingGiftsToasterSlotState
    {
        Empty,
        Hatched,
        Timer
    }
}
