/*
 * Names wheel kinds, each paired with a lower-case Value string. Unknown is 0, which maps to
 * "undefined".
 */
using Monosyne.Ext;

namespace Slots.Common.API.WheelApi
{
    public enum WheelType
    {
        [Value("undefined")] Unknown = 0,
        [Value("palace")] Palace = 1,
        [Value("promo")] PromoWheel = 2,
        [Value("pet_middle")] PetMiddle = 3,
        [Value("pet_final")] PetFinal = 4
    }
}
