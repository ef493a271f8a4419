/*
 * Names the source that a blocking action comes from, numbered 1 to 27, plus two alias names.
 */
namespace Slots.Common.BlockingAction
{
    public enum BlockingActionSource
    {
        /// <summary>
        /// No member has the value 0, so default(BlockingActionSource) names no source.
        /// </summary>
        ClearActions = 1,
        UserClick = 2,
        AsyncPopup = 3,
        AsyncToaster = 4,
        Machine = 5,
        ReelsNetPopup = 6,
        Animation = 7,
        Slot = 8,
        System = 9,
        Popup = 10,
        SlotLogic = 11,
        FreeSpin = 12,
        FreeSpinsStartAutoCloseWithButtonController = 13,
        Feature = 14,
        NetworkResponse = 15,
        SlotIcons = 16,
        Controller = 17,
        SlotMachine = 18,
        Scenario = 19,
        Result = 20,
        BaseGame = 21,
        SlotFreeSpins = 22,
        ByWorker = 23,
        StageCancellation = 24,
        StartGame = 25,
        Progression = 26,
        Bonus = 27,
        /// <summary>
        /// These aliases share the values 12 and 14, so ToString on either value may give either
        /// name.
        /// </summary>
        FreeSpins = FreeSpin,
        FEATURE = Feature
    }
}
