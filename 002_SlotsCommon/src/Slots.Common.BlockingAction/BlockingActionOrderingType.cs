/*
 * Categories a blocking action can be ordered by, each tagged with a Value string identical to its
 * member name.
 */
using Monosyne.Ext;

namespace Slots.Common.BlockingAction
{
    public enum BlockingActionOrderingType
    {
        /// <summary>
        /// None is member zero, so a field of this type that was never set holds None.
        /// </summary>
        [Value("None")]
        None,
        [Value("MegaWin")]
        MegaWin,
        [Value("LevelUp")]
        LevelUp,
        [Value("SlotPopups")]
        SlotPopups,
        [Value("Challenges")]
        Challenges,
        [Value("Treats")]
        Treats,
        [Value("Chest")]
        Chest,
        [Value("Crafting")]
        Crafting,
        [Value("LegionsMissionEnds")]
        LegionsMissionEnds,
        [Value("LegionsMissionStarts")]
        LegionsMissionStarts,
        [Value("HatchingGiftsToaster")]
        HatchingGiftsToaster
    }
}
