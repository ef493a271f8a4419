/*
 * Collect-coins control contract: coin value, collect button state and button subscription.
 */
namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ICollectCoinsUiControl
    {
        void SetCoinsValue(double value);

        void SetCollectButtonState(bool isCollect);

        void SubscribeButton();
    }
}
