/*
 * Inbox control contract that takes a UiControl icon, a state chosen by SkuBoxTypeEnum, and a
 * collected state.
 */
using Slots.Common.API.Model.SkuBox;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ISkuBoxUiControl
    {
        void SetIcon(UiControl uiControl);

        void SetState(SkuBoxTypeEnum type);

        void SetCollectedState();
    }
}
