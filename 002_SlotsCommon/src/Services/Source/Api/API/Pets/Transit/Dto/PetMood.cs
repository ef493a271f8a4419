/*
 * Names pet moods from 0 to 17, each paired with a Value string. Further members reuse the same
 * numbers under other names.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
    public enum PetMood
    {
        [Value("REGULAR")] Regular = 0,
        [Value("HAPPY")] Happy = 1,
        [Value("HUNGRY")] Hungry = 2,
        [Value("FEED")] Feed = 3,
        [Value("SAD")] Sad = 4,
        [Value("HAPPY2")] Happy2 = 5,
        [Value("HAPPY3")] Happy3 = 6,
        [Value("HAPPY4")] Happy4 = 7,
        [Value("HAPPY2LOOP")] Happy2Loop = 8,
        [Value("HAPPY3LOOP")] Happy3Loop = 9,
        [Value("HAPPY4LOOP")] Happy4Loop = 10,
        [Value("SLEEP")] SLEEP = 11,
        [Value("GREAT")] GREAT = 12,
        [Value("HAPPY_DUST")] HAPPY_DUST = 13,
        [Value("GREAT_DUST")] GREAT_DUST = 14,
        [Value("HAPPY_GREAT")] HAPPY_GREAT = 15,
        [Value("EXCITED")] EXCITED = 16,
        [Value("SUPER_HAPPY")] SUPER_HAPPY = 17,

        // The same moods under the names other screens read them by
        [Value("HAPPY")] HAPPY = Happy,
        /// <summary>
        /// An alias is the same number as its original, so PetMood.Hungry equals PetMood.Starving
        /// (both 2). Enum.ToString on a number with several names may return any of those names, so
        /// code should not rely on which name it gets.
        /// </summary>
        [Value("HUNGRY")] HUNGRY = Hungry,
        [Value("SAD")] SAD = Sad,
        /// <summary>
        /// NORMAL and Normal both equal Regular (0), so three names share that value.
        /// </summary>
        [Value("REGULAR")] NORMAL = Regular,
        [Value("REGULAR")] Normal = Regular,
        [Value("HUNGRY")] Starving = Hungry,
        [Value("SLEEP")] Sleeping = SLEEP
    }
}
