using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls.Promocodes
{
    // The vault's promocode in the inbox: a promocode with background (same scene, whose timer has the vault's
    // states), told apart so that the inbox can handle it on its own.
    [DynamicSceneResource("{UserInbox}/TabContentPane/promocode_with_background.object", AsyncStates.FullyLoaded)]
    [NotUniquePerMoment(maxCount: 2)]
    public class VaultPromocodeUiControl : PromocodeWithBgUiControl
    {
        public VaultPromocodeUiControl(ContainerNode root) : base(root)
        {
        }
    }
}
