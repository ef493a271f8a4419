/*
 * Wraps the skuBox scene object as a benefit tile. It is built like the skin-spin tile, except
 * that its icon is a layout control rather than a sprite. Nodes are resolved by id in
 * InitializeComponents and filled by PostInitialize. ExtractContainer hands the ContainerSize
 * subtree to the caller, and the size state machine switches between bigIcon and smallIcon.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [global::Slots.Common.Scene.Resources.SceneResource("Popups/General/skuBox.object")]
    public class PurchaseSkuBoxBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected ContainerNode _icon;
        protected BitmapTextNode _name;

        public PurchaseSkuBoxBenefit(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Removes ContainerSize from its parent and returns it; the icon and name fields keep
        /// pointing into the returned subtree.
        /// </summary>
        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        /// <summary>
        /// Attaches the given control under the icon container and writes the name. The control is
        /// added as a child, not copied, so the same instance cannot be shown in two tiles at once.
        /// </summary>
        public void PostInitialize(LayoutElementUiControlBase icon, string name)
        {
            _icon.AddChild(icon);
            _name.TextRenderer.Text = name;
        }

        public void SizeStatesContainer_BigIcon()
        {
            _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon);
        }

        /// <summary>
        /// Lookups run from the scene root down, parent first, so each FindById call has a resolved
        /// node to search under.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _icon = _containerSize.FindById<ContainerNode>("icon");
            _name = _containerSize.FindById<BitmapTextNode>("name");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }
    }
}
