/*
 * Binds the tooltip overlay scene to a UiControl and exposes the single child node it resolves by
 * id as TooltipHolder.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter.UserCenterIcon.Overlays
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [NotUniquePerMoment(10)]
    [SceneResource(@"LobbyCustomization/UserCenterIcon/tooltipHolder.object")]
    public class UserCenterIconTooltipOverlayUiControl : UiControl
    {
        /// <summary>
        /// Held as null until InitializeComponents assigns it, so TooltipHolder yields null if read
        /// any earlier.
        /// </summary>
        protected ControlNode _tooltipHolder = null!;

        public ControlNode TooltipHolder => _tooltipHolder;

        public UserCenterIconTooltipOverlayUiControl(AbstractNode rootNode) : base(rootNode) { }

        #region generated ui control methods
        protected override void InitializeComponents()
        {
            _tooltipHolder = _sceneObject.FindById<ControlNode>("tooltipHolder");

            base.InitializeComponents();
        }
        #endregion
    }
}
