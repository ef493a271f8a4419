/*
 * Three treats button states with implicit numbers: Up is 0, MaxedOut 1 and Disabled 2, so an
 * unassigned field of this type reads as Up.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    public enum PetTreatsButtonState
    {
        Up,
        MaxedOut,
        Disabled
    }
}
