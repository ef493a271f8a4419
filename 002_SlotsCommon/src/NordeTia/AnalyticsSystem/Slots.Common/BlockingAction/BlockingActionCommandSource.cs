namespace Slots.Common.BlockingAction
{
    public enum BlockingActionSource
    {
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
        FreeSpinsStartAutoCloseWithButtonController = 11,
        Feature = 12,
        NetworkResponse = 13,
        SlotIcons = 14
    }
}
