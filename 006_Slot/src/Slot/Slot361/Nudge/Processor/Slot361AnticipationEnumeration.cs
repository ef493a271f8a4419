/*
 * Lists the Slot361 anticipation action kinds, from nudge to landing outcomes.
 */
namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public enum Slot361AnticipationEnumeration
    {
        NUDGE,

        PRECOG_2,

        ANTICIPATE_CENTER,

        LAND_ALL_SCAT,

        LAND_WILD,

        LAND_NON_JACKPOT
    }
}
