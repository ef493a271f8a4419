/*
 * Enumerates pet accessories, each tied to an explicit integer and, through the Value attribute
 * from Monosyne.Ext, to a string. Members fall into per-animal blocks of consecutive numbers
 * separated by unused ranges. Many strings repeat across animals, so the integer or member name,
 * not the string, tells two items apart.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    /// <summary>
    /// Every number is written out, so declaration order does not affect values. For example,
    /// (PetAccessory)186 yields PenguinGoldCrown, while 180 lies in a gap and yields an unnamed
    /// value for which Enum.IsDefined returns false. Renumbering a member changes what that integer
    /// maps to.
    /// </summary>
    public enum PetAccessory
    {
        /// <summary>
        /// Unicorn block, 160 to 178 with no holes, 19 members. "Skates" here and at PenguinSkates
        /// are identical strings on different members, as are "Headband" here and at DinoHeadband.
        /// </summary>
        [Value("Helmet")]
        UnicornHelmet = 160,
        [Value("Astronaut Helmet")]
        UnicornAstronautHelmet = 161,
        [Value("Sunglasses")]
        UnicornSunglasses = 162,
        [Value("Scuba Dive Mask")]
        UnicornScubaDiveMask = 163,
        [Value("Headband")]
        UnicornHeadband = 164,
        [Value("Skates")]
        UnicornSkates = 165,
        [Value("Astronaut Boots")]
        UnicornAstronautBoots = 166,
        [Value("Sneakers")]
        UnicornSneakers = 167,
        [Value("T-Shirt")]
        UnicornTShirt = 168,
        [Value("Shirt")]
        UnicornShirt = 169,
        [Value("Necklace")]
        UnicornNecklace = 170,
        [Value("Headphones")]
        UnicornHeadphones = 171,
        [Value("Knee Pads")]
        UnicornKneePads = 172,
        [Value("Scarf")]
        UnicornScarf = 173,
        [Value("Swimming Wings")]
        UnicornSwimmingWings = 174,
        [Value("Satchel")]
        UnicornSatchel = 175,
        [Value("Overalls")]
        UnicornOveralls = 176,
        [Value("Swimming Suit")]
        UnicornSwimmingSuit = 177,
        [Value("Vegas Hat")]
        UnicornVegasHat = 178,

        /// <summary>
        /// Penguin block, 181 to 196, 16 members; 179 and 180 belong to no member.
        /// </summary>
        [Value("Cap")]
        PenguinCap = 181,
        [Value("Ski Glasses")]
        PenguinSkiGlasses = 182,
        [Value("Aviator Glasses")]
        PenguinAviatorGlasses = 183,
        [Value("Winter Gat")]
        PenguinWinterHat = 184,
        [Value("Party Glasses")]
        PenguinPartyGlasses = 185,
        [Value("Gold Crown")]
        PenguinGoldCrown = 186,
        [Value("Elite Chain")]
        PenguinEliteChain = 187,
        [Value("Fanny Pack")]
        PenguinFannyPack = 188,
        [Value("New Years Tuxedo")]
        PenguinNewYearsTuxedo = 189,
        [Value("Coat")]
        PenguinCoat = 190,
        [Value("Christmas Sweater")]
        PenguinChristmasSweater = 191,
        [Value("Sweater")]
        PenguinSweater = 192,
        [Value("Skates")]
        PenguinSkates = 193,
        [Value("Boots")]
        PenguinBoots = 194,
        [Value("Elite Shoes")]
        PenguinEliteShoes = 195,
        [Value("Christmas Hat")]
        PenguinChristmasHat = 196,

        /// <summary>
        /// Bunny block, 201 to 214, 14 members, after the unused 197 to 200. "Wizard Hat" is shared
        /// with KoalaWizardHat, and "Ski Goggles" with PolarBearSkiGoggles.
        /// </summary>
        [Value("Ski Goggles")]
        BunnySkiGoggles = 201,
        [Value("Carrot Vision")]
        BunnyCarrotVision = 202,
        [Value("Elite Band")]
        BunnyEliteBand = 203,
        [Value("Chili Hat")]
        BunnyChiliHat = 204,
        [Value("Wizard Hat")]
        BunnyWizardHat = 205,
        [Value("Liberty Hat")]
        BunnyLibertyHat = 206,
        [Value("Elite Cape")]
        BunnyEliteCape = 207,
        [Value("Carry Pack")]
        BunnyCarryPack = 208,
        [Value("Wizard Cape")]
        BunnyWizardCape = 209,
        [Value("Elite Sandals")]
        BunnyEliteSandals = 210,
        [Value("Egg Basket")]
        BunnyEggBasket = 211,
        [Value("Carrot Slippers")]
        BunnyCarrotSlippers = 212,
        [Value("Hiking Boots")]
        BunnyHikingBoots = 213,
        [Value("Wizard Shoes")]
        BunnyWizardShoes = 214,

        /// <summary>
        /// Koala block, 221 to 233, 13 members. Across the whole enum, "Elite Crown" names four
        /// members and "Elite Cape" and "Elite Shoes" name five each, so a lookup by string alone
        /// matches several members.
        /// </summary>
        [Value("Elite Crown")]
        KoalaEliteCrown = 221,
        [Value("Straw Hat")]
        KoalaStrawHat = 222,
        [Value("Wizard Hat")]
        KoalaWizardHat = 223,
        [Value("Aviator Hat")]
        KoalaAviatorHat = 224,
        [Value("Headset and Purple Glasses")]
        KoalaHeadsetAndPurpleGlasses = 225,
        [Value("Square Glasses")]
        KoalaSquareGlasses = 226,
        [Value("Purple Pants")]
        KoalaPurplePants = 227,
        [Value("Elite Shoes")]
        KoalaEliteShoes = 228,
        [Value("Elite Cape")]
        KoalaEliteCape = 229,
        [Value("Jump Suit")]
        KoalaJumpSuit = 230,
        [Value("Aviator Jacket")]
        KoalaAviatorJacket = 231,
        [Value("Flowers Collar")]
        KoalaFlowersCollar = 232,
        [Value("Wizard Cloak")]
        KoalaWizardCloak = 233,

        /// <summary>
        /// Polar bear block, 262 to 275, 14 members, after the widest gap in the enum, 234 to 261.
        /// </summary>
        [Value("Elite Crown")]
        PolarBearEliteCrown = 262,
        [Value("Ski Goggles")]
        PolarBearSkiGoggles = 263,
        [Value("Fisherman Hat")]
        PolarBearFishermanHat = 264,
        [Value("Firefighter Hat")]
        PolarBearFirefighterHat = 265,
        [Value("Mime Hat")]
        PolarBearMimeHat = 266,
        [Value("Elite Cape")]
        PolarBearEliteCape = 267,
        [Value("Ski Jacket")]
        PolarBearSkiJacket = 268,
        [Value("Fisherman Vest")]
        PolarBearFishermanVest = 269,
        [Value("Pajama Blouse")]
        PolarBearPajamaBlouse = 270,
        [Value("Firefighter Jacket")]
        PolarBearFirefighterJacket = 271,
        [Value("Mime Scarf")]
        PolarBearMimeScarf = 272,
        [Value("Pajama Pants")]
        PolarBearPajamaPants = 273,
        [Value("Mime Pants")]
        PolarBearMimePants = 274,
        [Value("Elite Shoes")]
        PolarBearEliteShoes = 275,

        /// <summary>
        /// Red panda block, 282 to 296, 15 members; 276 to 281 are unused.
        /// </summary>
        [Value("Elite Crown")]
        RedPandaEliteCrown = 282,
        [Value("Golfer Hat")]
        RedPandaGolferHat = 283,
        [Value("Top Hat")]
        RedPandaTopHat = 284,
        [Value("Headset")]
        RedPandaHeadset = 285,
        [Value("Scout Hat")]
        RedPandaScoutHat = 286,
        [Value("Elite Cape")]
        RedPandaEliteCape = 287,
        [Value("Golfer Shirt")]
        RedPandaGolferShirt = 288,
        [Value("Tuxedo")]
        RedPandaTuxedo = 289,
        [Value("Gamer Tshirt")]
        RedPandaGamerTshirt = 290,
        [Value("Scout Shirt")]
        RedPandaScoutShirt = 291,
        [Value("Golfer Pants")]
        RedPandaGolferPants = 292,
        [Value("Tuxedo Pants")]
        RedPandaTuxedoPants = 293,
        [Value("Gamer Pants")]
        RedPandaGamerPants = 294,
        [Value("Scout Pants")]
        RedPandaScoutPants = 295,
        [Value("Elite Shoes")]
        RedPandaEliteShoes = 296,

        /// <summary>
        /// Dino block, 300 to 314, 15 members, with 297 to 299 unused. 314 is the largest value,
        /// and the trailing comma after it lets a member be appended without editing that line.
        /// </summary>
        [Value("Elite Crown")]
        DinoEliteCrown = 300,
        [Value("Hawaii Hat")]
        DinoHawaiiHat = 301,
        [Value("Pirate Hat")]
        DinoPirateHat = 302,
        [Value("Headband")]
        DinoHeadband = 303,
        [Value("Maya Crown")]
        DinoMayaCrown = 304,
        [Value("Elite Cape")]
        DinoEliteCape = 305,
        [Value("Hawaii Garland")]
        DinoHawaiiGarland = 306,
        [Value("Pirate Shirt")]
        DinoPirateShirt = 307,
        [Value("Kimono Shirt")]
        DinoKimonoShirt = 308,
        [Value("Maya Shirt")]
        DinoMayaShirt = 309,
        [Value("Elite Shoes")]
        DinoEliteShoes = 310,
        [Value("Hawaii Skirt")]
        DinoHawaiiSkirt = 311,
        [Value("Pirate Pants")]
        DinoPiratePants = 312,
        [Value("Kimono Pants")]
        DinoKimonoPants = 313,
        [Value("Maya Robe")]
        DinoMayaRobe = 314,
    }
}
