/*
 * Identifies external bonus games by pairing each member with a number and, except for one alias,
 * a Value string. Every number from 0 to 50 is used, and only 46 is shared by two names. For
 * several members the Value string differs from the member name, so code working with the string
 * form must use the attribute text rather than the identifier.
 */
using Monosyne.Ext;

namespace Slots.Common.ExternalBonus
{
    public enum ExternalBonusGameType
    {
        [Value("undefined")] Undefined = 0,
        /// <summary>
        /// The Value here is "DealOrNoDeal", not the member name; the _mfe member below differs
        /// only by that suffix in its string.
        /// </summary>
        [Value("DealOrNoDeal")] TreasureOfTheGenie = 1,
        [Value("DealOrNoDeal_mfe")] TreasureOfTheGenieMfe = 2,
        /// <summary>
        /// The @ verbatim prefix changes nothing in these strings, since they hold no backslashes
        /// or quotes.
        /// </summary>
        [Value(@"ZentebexTheMagnificent_jackpot")] ZentebexTheMagnificent_jackpot = 3,
        [Value(@"ZentebexTheMagnificent_freeSpins")] ZentebexTheMagnificent_freeSpins = 4,
        [Value(@"ZentebexTheMagnificent_superbonus")] ZentebexTheMagnificent_superbonus = 5,
        [Value(@"VellaTix_jackpot")] VellaTix_jackpot = 6,
        [Value(@"VellaTix_freeSpins")] VellaTix_freeSpins = 7,
        [Value(@"VellaTix_superbonus")] VellaTix_superbonus = 8,
        /// <summary>
        /// Another renamed member: ChristmasBank's Value string is "DealOrNoDealChristmas".
        /// </summary>
        [Value(@"DealOrNoDealChristmas")] ChristmasBank = 9,
        [Value(@"Firewalker")] Firewalker = 10,
        [Value(@"DiamondExpressBonus")] DiamondExpressBonus = 11,
        [Value(@"BackyardBuddiesBonus")] BackyardBuddiesBonus = 12,
        [Value(@"GingerbreadMenBonus")] GingerbreadMenBonus = 13,
        [Value(@"PinkPanterJackpot")] PinkPanterJackpot = 14,
        [Value(@"ElDorado_Pick")] ElDorado_Pick = 15,
        [Value(@"CauldronOfRiches")] CauldronOfRiches = 16,
        [Value(@"AnubisPickBonus")] AnubisPickBonus = 17,
        [Value(@"UnicornFortunePickBonus")] UnicornFortunePickBonus = 18,
        /// <summary>
        /// Three Mountain levels at 19 to 21, each with an _mfe twin at 22 to 24 whose Value string
        /// adds only the _mfe suffix.
        /// </summary>
        [Value(@"DealOrNoDeal_Mountain1")] DealOrNoDeal_Mountain1 = 19,
        [Value(@"DealOrNoDeal_Mountain2")] DealOrNoDeal_Mountain2 = 20,
        [Value(@"DealOrNoDeal_Mountain3")] DealOrNoDeal_Mountain3 = 21,
        [Value(@"DealOrNoDeal_Mountain1_mfe")] DealOrNoDeal_Mountain1Mfe = 22,
        [Value(@"DealOrNoDeal_Mountain2_mfe")] DealOrNoDeal_Mountain2Mfe = 23,
        [Value(@"DealOrNoDeal_Mountain3_mfe")] DealOrNoDeal_Mountain3Mfe = 24,
        [Value(@"LongJohnWheelBonus")] LongJohnWheelBonus = 25,
        [Value(@"LongJohnPickBonus")] LongJohnPickBonus = 26,
        [Value(@"AnubisWheelBonus")] AnubisWheelBonus = 27,
        [Value(@"BackAlleyHeistWheelBonus")] BackAlleyHeistWheelBonus = 28,
        [Value(@"BuzzBuzzBuzzBonus")] BuzzBuzzBuzzBonus = 29,
        [Value(@"UnicornFortuneWheelBonus")] UnicornFortuneWheelBonus = 30,
        [Value(@"BurstingInAirBonus")] BurstingInAirBonus = 31,
        [Value(@"ElephantFeverBonus")] ElephantFeverBonus = 32,
        [Value(@"MerryGiftMas")] MerryGiftMas = 33,
        [Value(@"Slot333")] Slot333 = 34,
        [Value(@"Slot372")] Slot372 = 35,
        [Value(@"Bonus09")] Bonus09 = 36,
        [Value(@"Cashew")] Cashew = 37,
        [Value(@"PrizePick3x3")] PrizePick3x3 = 38,
        // values 39 to 45 are guesses
        [Value(@"Slot277_jackpot")] Slot277JackpotBonusGame = 39,
        [Value(@"Slot277_freeSpins")] Slot277FreeSpinsBonusGame = 40,
        [Value(@"Slot277_superbonus")] Slot277SuperBonusGame = 41,
        [Value(@"Cashbonus")] Cashbonus = 42,
        [Value(@"Slot223")] Slot223 = 43,
        [Value(@"MultiBonusSymbolGame")] MultiBonusSymbolGame = 44,
        [Value(@"MultiBonusGame")] MultiBonusGame = 45,
        // 326's free spins and re-spins bonus games (Slot326BonusGameTypeProvider; names and values are guesses)
        [Value(@"FreeSpins")] FreeSpins = 46,
        [Value(@"ReSpins")] ReSpins = 47,
        // 353's (Slot353BonusGameTypeProvider): its free spins under the name it gives them, and its mini game (a guess)
        Freespins = FreeSpins,
        /// <summary>
        /// Minigame takes 48, the next free number after ReSpins, because the alias above uses no
        /// new one.
        /// </summary>
        [Value(@"Minigame")] Minigame = 48,
        // 311's bonus game (its multiple reels, Slot311BuilderModule; name and value are guesses)
        [Value(@"MultipleReels")] MultipleReels = 49,
        // 281's accumulator bonus game (Slot281BuilderModule; as Slot223's, name and value are guesses)
        [Value(@"Slot281")] Slot281 = 50
    }
}
