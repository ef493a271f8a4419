/*
 * Groups the enums for history items, event status, benefits, sequences, spin kinds and event
 * groups. Each one starts at 0 except TtbEventGroup.
 */
namespace Slots.Common.API.Model.TimeTravelBonus
{
    public enum TtbHistoryItemType
    {
        NONE = 0,
        BLANK = 1,
        NOT_BLANK = 2
    }

    public enum TtbEventStatus
    {
        Collected = 0,
        Not_Collected = 1
    }

    public enum TtbBenefitType
    {
        EVENT = 0,
        FRIENDS = 1,
        STATUS = 2,
        SEQUENCE = 3,
        TOTAL = 4,
        GALLERY_COMPLETION = 5
    }

    /// <summary>
    /// Sequences are numbered 0 to 6. Collect is 6 and has no alias below.
    /// </summary>
    public enum TtbSequenceItemType
    {
        NO_SEQUENCE = 0,
        TWO_OF_A_KIND = 1,
        THREE_OF_A_KIND = 2,
        FOUR_OF_A_KIND = 3,
        FIVE_OF_A_KIND = 4,
        FIVE_WILDS = 5,
        Collect = 6,

        // The same items under the names other screens read them by
        Sequence2OfAKind = TWO_OF_A_KIND,
        Sequence3OfAKind = THREE_OF_A_KIND,
        Sequence4OfAKind = FOUR_OF_A_KIND,
        Sequence5OfAKind = FIVE_OF_A_KIND,
        Sequence5Wilds = FIVE_WILDS
    }

    public enum TtbSpinType
    {
        Free_Spin = 0,
        Re_Spin = 1,
        Fill_Spin = 2
    }

    /// <summary>
    /// Numbering starts at 1, so the default 0 matches no group.
    /// </summary>
    public enum TtbEventGroup
    {
        EarlyDays = 1,
        VivaLasVegas = 2,
        RisingStars = 3,
        BrightLightsCity = 4,
        VirtualHighlights = 5,
        Wild = 6
    }
}
