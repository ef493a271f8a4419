/*
 * Binds the lock overlay scene resource named in the attribute to a UiControl; it resolves no
 * child nodes of its own, so everything it does comes from the UiControl base.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter.UserCenterIcon.Overlays
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [NotUniquePerMoment(10)]
    [SceneResource(@"LobbyCustomization/UserCenterIcon/lock.object")]
    public class UserCenterIconLockOverlayUiControl : UiControl
    {
        public UserCenterIconLockOverlayUiControl(AbstractNode rootNode) : base(rootNode) { }

        #region generated ui control methods
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
        #endregion
    }
}
