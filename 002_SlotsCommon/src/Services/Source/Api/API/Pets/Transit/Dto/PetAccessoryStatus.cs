/*
 * Names the pet accessory statuses. Equipped is 0, so an unset field reads as Equipped.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum PetAccessoryStatus
    {
        [Value("EQUIPPED")] Equipped = 0,
        [Value("UNEQUIPPED")] Unequipped = 1,
        [Value("SPECIAL")] Special = 2,
        [Value("HIDDEN")] Hidden = 3,
        [Value("DISPLAYED")] Displayed = 4
    }
}
