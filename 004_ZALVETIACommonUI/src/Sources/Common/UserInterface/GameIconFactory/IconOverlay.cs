/*
 * Names the overlays that can be placed on a game icon. Each member is tagged through a Monosyne
 * Value attribute with a string key, so code that looks overlays up by string and code that uses
 * the enum can refer to the same overlay.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UserInterface.GameIconFactory
{
    public enum IconOverlay
    {
        [Value("New")]
        New,
        [Value("Lock")]
        Lock,
        [Value("LockTitle")]
        LockTitle,
        [Value("Featured")]
        Featured,
        [Value("Comingsoon")]
        Comingsoon,
        /// <summary>
        /// Keys need not match member names. Renaming a member leaves its key unchanged, so the
        /// name and the key must be edited separately.
        /// </summary>
        [Value("SlotInProgressSmall")]
        Loading,
        [Value("Maintenance")]
        Maintenance,
        [Value("DownloadIcon")]
        DownloadIcon,
        [Value("PayToUnlock")]
        PayToUnlock,
        [Value("Premium")]
        Premium,
        [Value("Jackpot")]
        Jackpot,
        [Value("Puzzle")]
        Puzzle,
        [Value("Challenge")]
        Challenge,
        [Value("JackpotMission")]
        JackpotMission,
        [Value("EliteIcon")]
        EliteIcon,
        
        // Themes pictures
        [Value("LantavexShow")]
        Phoenix,
        [Value("FourKingdoms")]
        Gryphix,
        [Value("LantavexJourney")]
        Centaur,
        [Value("CustomStamp")]
        CustomStamp,
        
        [Value("Crafting")]
        Crafting,
        
        [Value("FortunesOdyssey")]
        Pegasus,

        // open to all
        [Value("Opentoall")]
        OpenToAll,

        // open to all and new
        [Value("OpentoallAndNew")]
        OpenToAllAndNew,

        [Value("SuperWin")]
        SuperWin,

        [Value("TitleRibbon")]
        TitleRibbon,

        [Value("ReelTravelersIndicator")]
        ReelTravelers,

        [Value("PowerPlayIndicator")]
        PowerPlay,
        /// <summary>
        /// SlotId is the only member with no Value attribute, so it has no string key.
        /// </summary>
        SlotId,
        
        
    }
}
