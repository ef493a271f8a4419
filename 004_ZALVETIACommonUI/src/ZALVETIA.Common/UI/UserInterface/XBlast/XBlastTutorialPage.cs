/*
 * Puts one picture on each tutorial page control. SetImage moves an image node into the holder
 * found at initialization and replaces whatever the holder had.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.XBlast
{
    // One page of the XBlast tutorial: the page's downloaded picture in the page's image holder.
    [NotUniquePerMoment(2)]
    [SceneResource("XBlast/Tutorial/page.object")]
    public class XBlastTutorialPage : UiControl
    {
        protected ControlNode _imageHolder;

        public XBlastTutorialPage(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The image is first taken off its current parent, so a node already shown elsewhere moves
        /// here instead of having two parents. Then the earlier contents of the holder are cleared.
        /// </summary>
        public void SetImage(AbstractNode image)
        {
            (image.Parent as ContainerNode)?.RemoveChild(image);
            _imageHolder.RemoveAllChildren();
            _imageHolder.AddChild(image);
        }

        protected override void InitializeComponents()
        {
            _imageHolder = _sceneObject.FindById<ControlNode>("imageHolder");
            base.InitializeComponents();
        }
    }
}
