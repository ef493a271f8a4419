namespace Slots.Common.BlockingAction
{
    public enum BlockingActionSource
    {
        ClearActions = 1,
        UserClick = 2,
        AsyncPopup = 3,
        AsyncToaster = 4
    }
}
