/*
 * Daily bonus screen states, each tagged with a Value attribute string. Two of the tags differ
 * from their member names, so renaming a member leaves its tag unchanged.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.UserInterface.DailyBonus
{
    public enum DailyBonusScreenStates
    {
        [Value("StartAnimation")]
        StartAnimation = 0,

        [Value("StopAnimation")]
        StopAnimation = 1,

        [Value("PresCollect")]
        PressCollectButton = 2,

        [Value("PresButtonSpin")]
        PressSpinButton = 3,
    }
}
