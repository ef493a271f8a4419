/*
 * Shows the store page background. It switches the backgroundContent state machine to found and
 * places a loaded web image in the holder, or switches it to notFound when there is no image.
 * InitializeComponents must assign both nodes before either setter is used.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Store
{
    [SceneResource("Crafting/StorePage/background.object")]
    public class CraftingStorePageBackgroundUiControl : UiControl, IBackgroundUiControl
    {
        public ContainerNode BackgroundImgHolder => _backgroundImgHolder;

        protected ControlNode _backgroundContent;
        protected ContainerNode _backgroundImgHolder;

        public CraftingStorePageBackgroundUiControl(AbstractNode rootNode) : base(rootNode) { }


        /// <summary>
        /// The found state is sent before the image is added. Each call adds the node as a further
        /// child of the holder.
        /// </summary>
        public void SetBackgroundImage(WebImageNode imgNode)
        {
            BackgroundContent_Found();
            _backgroundImgHolder.AddChild(imgNode);
        }
        /// <summary>
        /// Only the state changes here; the holder's children are left as they are.
        /// </summary>
        public void SetBackgroundNotFound()
        {
            BackgroundContent_NotFound();
        }

        public static class States
        {
            public const string Found = "found";
            public const string NotFound = "notFound";
        }

        public void BackgroundContent_Found()
        {
            _backgroundContent.StateMachine.SendEvent("found");
        }

        public void BackgroundContent_NotFound()
        {
            _backgroundContent.StateMachine.SendEvent("notFound");
        }

        protected override void InitializeComponents()
        {
            _backgroundContent = _sceneObject.FindById<ControlNode>("backgroundContent");
            // The holder is searched inside backgroundContent, so that lookup must come first.
            _backgroundImgHolder = _backgroundContent.FindById<ContainerNode>("backgroundImgHolder");
            base.InitializeComponents();
        }
    }
}
