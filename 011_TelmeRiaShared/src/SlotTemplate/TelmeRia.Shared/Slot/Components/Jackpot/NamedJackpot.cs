/*
 * Enumerates jackpot kinds with explicit int values. None is -1, the eight members from 0 to 7
 * each carry a lowercase Value attribute, and the rest run without a break from 8 to 87 with no
 * attribute. Because every value is written out, members can be reordered without changing their
 * numbers, but changing a number breaks anything that stored or sent it. All 89 values are
 * distinct, so each number maps back to exactly one name.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using Monosyne.Ext;

    /// <summary>
    /// Type of jackpot-prize
    /// </summary>
    public enum NamedJackpot
    {
        /// <summary>
        /// Undefined jackpot
        /// </summary>
        None = -1,

        /// <summary>
        /// Mini jackpot
        /// </summary>
        [Value("mini")]Mini = 0,

        /// <summary>
        /// Minor jackpot
        /// </summary>
        [Value("minor")]Minor = 1,

        /// <summary>
        /// Major jackpot
        /// </summary>
        [Value("major")]Major = 2,

        /// <summary>
        /// Grand jackpot
        /// </summary>
        [Value("grand")]Grand = 3,

        /// <summary>
        /// Maxi jackpot
        /// </summary>
        [Value("maxi")]Maxi = 4,

        /// <summary>
        /// Mega jackpot
        /// </summary>
        [Value("mega")]Mega = 5,

        /// <summary>
        /// Super jackpot
        /// </summary>
        [Value("super")]Super = 6,

        /// <summary>
        /// Big Meow jackpot
        /// </summary>
        [Value("big-meow")]BigMeow = 7,

        // the jackpots that the slot machines name
        Social = 8,
        /// <summary>
        /// Several names from here on differ from earlier members only by case, such as MINOR and
        /// Minor, MEGA and Mega, or MAXI and Maxi, and carry different numbers, so a
        /// case-insensitive name parse cannot tell them apart.
        /// </summary>
        MINOR = 9,
        MAJOR = 10,
        MEGA = 11,
        MINI = 12,
        GRAND = 13,
        SocialMega = 14,
        Jackpot3 = 15,
        Jackpot2 = 16,
        Jackpot1 = 17,
        MiniStd = 18,
        Jackpot4 = 19,
        GameCoin = 20,
        RubyBeads = 21,
        MAXI = 22,
        JpMinor3 = 23,
        JpMinor2 = 24,
        JpMinor = 25,
        JpMajor = 26,
        SocialJackpot = 27,
        Slot384MegaJackpot = 28,
        SUPER_JACKPOT = 29,
        REGULAR_JACKPOT = 30,
        MegaJackpot = 31,
        KittenCornerSocialBigMeow = 32,
        SocialMinorFast = 33,
        SocialMajorFast = 34,
        SocialMajor = 35,
        SocialGrand = 36,
        Slot339MegaJackpot = 37,
        Slot277SuperBonus = 38,
        Slot277MinorBonus = 39,
        Slot277MegaJackpot = 40,
        Slot277MajorBonus = 41,
        Slot277GrandBonus = 42,
        SOCIALJACKPOT = 43,
        Progressive_6 = 44,
        Progressive = 45,
        NonCashing = 46,
        MEGA_KOI_TRIO = 47,
        Jackpot5 = 48,
        ActiveCollection = 49,
        minigame_rank_last = 50,
        minigame_rank_3 = 51,
        minigame_rank_2 = 52,
        minigame_rank_1 = 53,
        Wheel = 54,
        /// <summary>
        /// Unknown, at 55, is a separate member from None at -1, so a check against None does not
        /// catch it.
        /// </summary>
        Unknown = 55,
        SocialMegaFast = 56,
        SocialMaxiFast = 57,
        Roma = 58,
        ReelsGrid = 59,
        Premium = 60,
        Others = 61,
        MinorJackpot = 62,
        MiniJackpot = 63,
        MegaSuper = 64,
        Max = 65,
        MajorJackpot = 66,
        Major8 = 67,
        Maas = 68,
        MINOR_JACKPOT = 69,
        MIDI = 70,
        MEGA_JACKPOT = 71,
        MAJOR_JACKPOT = 72,
        Jackpot_3 = 73,
        Jackpot_2 = 74,
        Jackpot_1 = 75,
        JackpotPot5 = 76,
        JackpotPot2 = 77,
        JackpotPot1 = 78,
        Jackpot0 = 79,
        JP3 = 80,
        JP2 = 81,
        JP1 = 82,
        HappyHour = 83,
        GrandJackpot = 84,
        FreeSpins = 85,
        FreeGames = 86,
        /// <summary>
        /// Bonus holds the highest value, 87; the only gap in the sequence is between None at -1
        /// and Mini at 0.
        /// </summary>
        Bonus = 87,
    }
}
