/*
 * Scratch card states, each tagged with lowercase text through its Value attribute; the text for
 * UpgradeAvailable is arrow, not its own name.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.CardItems
{
    public enum ScratchCardStates
    {
        [Value("")]
        Undefined,
        [Value("init")]
        Init,
        [Value("previous")]
        Previous,
        [Value("current")]
        Current,
        [Value("transition")]
        Transition,
        [Value("arrow")]
        UpgradeAvailable,
    }
}
