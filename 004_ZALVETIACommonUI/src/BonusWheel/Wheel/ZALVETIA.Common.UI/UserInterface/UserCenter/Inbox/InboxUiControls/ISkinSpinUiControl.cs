/*
 * Inbox control contract: shows a sprite icon and a collected state.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    public interface ISkinSpinUiControl
    {
        void SetIcon(SpriteNode sprite);
        void SetCollectedState();
    }
}
