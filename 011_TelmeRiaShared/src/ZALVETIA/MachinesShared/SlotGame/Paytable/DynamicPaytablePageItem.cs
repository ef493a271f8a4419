/*
 * Wraps the paytable page-item scene object and exposes its page container and its placeholder
 * sprite.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Shared.SlotGame.Paytable
{
    [DynamicSceneResourceAttribute("SlotPaytable/Paytable/pageItem.object")]
    public class DynamicPaytablePageItem : UiControl
    {
        public SpriteNode Page => _page;
        public ControlNode ControlNodePage => _controlNode_page;

        protected ControlNode _controlNode_page;
        protected SpriteNode _page;

        public DynamicPaytablePageItem(ContainerNode root) : base(root)
        {
        }

        /// <summary>
        /// The sprite is looked up inside `controlNode_page` before base initialization; the page
        /// factory later swaps this sprite for a background image.
        /// </summary>
        protected override void InitializeComponents()
        {
            _controlNode_page = _sceneObject.FindById<ControlNode>("controlNode_page");
            _page = _controlNode_page.FindById<SpriteNode>("page");

            base.InitializeComponents();
        }
    }
}
