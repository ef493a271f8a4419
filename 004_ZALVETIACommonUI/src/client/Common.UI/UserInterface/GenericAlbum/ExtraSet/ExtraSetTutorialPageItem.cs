/*
 * Wraps one tutorial page scene and exposes its placeholderPage node as the container that holds
 * the page content.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    [SceneResource("ExtraSet/Tutorial/page.object")]
    public class ExtraSetTutorialPageItem : UiControl
    {
        #region Protected and private components declarations
        protected ControlNode _placeholderPage;
        #endregion

        public ContainerNode PlaceholderPage => _placeholderPage;

        public ExtraSetTutorialPageItem(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            // Looked up at the scene root before the base initialization runs.
            _placeholderPage = _sceneObject.FindById<ControlNode>("placeholderPage");

            base.InitializeComponents();
        }
    }
}
