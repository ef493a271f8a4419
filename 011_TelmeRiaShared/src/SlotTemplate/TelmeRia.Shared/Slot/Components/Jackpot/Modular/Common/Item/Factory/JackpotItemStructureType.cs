/*
 * Lists jackpot item structure kinds as an enum with implicit values, from Static at 0 to
 * LINE_CONTAINERS_WITHOUT_CURRENCY at 37; Text is an alias sharing 0 with Static, so turning 0
 * back into a name may give either one.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory
{
    public enum JackpotItemStructureType
    {
        Static,

        Counting,

        /// <summary>
        /// From here on, values count up by one in declaration order, so inserting a member above
        /// the end renumbers every later member and breaks any value stored as a number.
        /// </summary>
        Custom,
        Base,
        CASINO,
        CasinoUnitAmounts,
        CASINO_TIED,
        Combined,
        Common,
        ComplexItem,
        Copy,
        /// <summary>
        /// DEFAULT and Default are separate members with values 11 and 12, so a case-insensitive
        /// name parse cannot tell them apart.
        /// </summary>
        DEFAULT,
        Default,
        Display,
        Displayless,
        Fancy,
        Featured,
        Full,
        Integrated,
        JackpotComplex,
        LARGE,
        LINE,
        LabelAndFlashNodes,
        MONEY,
        Mini,
        MultipleLabels,
        NumericTextAndPlayerName,
        OriginalWithOneValue,
        SimpleWithPlayer,
        SingleNumberItem,
        Social,
        Split,
        StandardJPT,
        Structure,
        TextWithContainer,
        WithResourceIcon,
        WithStopState,
        LINE_CONTAINERS_WITHOUT_CURRENCY,

        // another version's name of the static (text) item
        Text = Static,
    }
}
