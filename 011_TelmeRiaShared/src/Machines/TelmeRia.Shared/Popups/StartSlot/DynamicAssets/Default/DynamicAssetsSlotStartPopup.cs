/*
 * Binds the default start-slot layout. It finds the background sprite chain by id, lets a
 * downloaded sprite replace the background, and exposes the scene object so its factory can watch
 * the animation state machine.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Shared.Popups.StartSlot.DynamicAssets.Default
{
    [SceneResource("SlotStartPopup/Popups/startSlot_default.object", AsyncStates.Typed)]
    public class DynamicAssetsSlotStartPopup : BaseDynamicAssetsSlotStartPopup
    {
        protected LinearLayoutGroupNode _background_holder;
        protected ControlNode _controlNode_background;
        protected SpriteNode _background;

        /// <summary>
        /// Returns the root scene object; the default factory reads its "anim" action here to know
        /// when to close the popup.
        /// </summary>
        public AbstractNode SceneStateMachine => _sceneObject;

        public DynamicAssetsSlotStartPopup(ContainerNode node) : base(node)
        { }

        public void SetBackgroundImage(SpriteNode imageNode)
        {
            ((ContainerNode) _controlNode_background).SetImageWithLinearLayout(imageNode);
        }

        protected override void InitializeComponents()
        {
            _background_holder = _sceneObject.FindById<LinearLayoutGroupNode>("background_holder");
            _controlNode_background = _background_holder.FindById<ControlNode>("controlNode_background");
            _background = _controlNode_background.FindById<SpriteNode>("background");
            
            base.InitializeComponents();
        }
    }
}
