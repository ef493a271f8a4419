/*
 * Guardian character identifiers. The first five members carry a display string through Value
 * attributes, while Character5 and Character6 carry none.
 */
using Monosyne.Ext;

namespace Slots.Common.GuardianGame
{
    public enum GuardianNameType
    {
        [Value("Undefined")]
        Undefined,
        [Value("Slithenia")]
        Character1,
        [Value("Aerie")]
        Character2,
        [Value("Inferion")]
        Character3,
        [Value("Aquando")]
        Character4,
        Character5,
        Character6
    }
}
