/*
 * Overlay for a slot icon that loads its scene, finds an effects render target and a timer holder,
 * and exposes only the holder.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    [SceneResource("LobbyCustomization/SlotIcon/last_chance.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotLastChanceOverlayUiControl : UiControl
    {
        protected RenderTargetNode _fx;
        protected ControlNode _timerHolder;
        /// <summary>
        /// Gives callers the timerHolder node, so they can attach their own content there.
        /// </summary>
        public ControlNode TimerHolder => _timerHolder;

        public SlotLastChanceOverlayUiControl(AbstractNode rootNode) : base(rootNode)
        {

        }

        protected override void InitializeComponents()
        {
            _fx = _sceneObject.FindById<RenderTargetNode>("fx");
            // Both nodes are looked up in the overlay's scene before the base class initializes.
            _timerHolder = _sceneObject.FindById<ControlNode>("timerHolder");
            base.InitializeComponents();
        }
    }
}
