/*
 * Shows a purchased tiles amount as one benefit entry in a purchase-success popup, built from the
 * scene resource named in the attribute. InitializeComponents finds the nodes by id and stores
 * them in the fields. PostInitialize writes the amount and a fixed label into the text nodes. The
 * two size methods switch the outer container between icon states. ExtractContainer detaches the
 * inner container so a caller can place it elsewhere. All of these methods use the fields that
 * InitializeComponents assigns.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [global::Slots.Common.Scene.Resources.SceneResource("Popups/General/itemPurchaseTiles.object")]
    public class PurchaseStdTilesBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _snapsBoosters;
        protected BitmapTextNode _nameTxt;

        public PurchaseStdTilesBenefit(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void PostInitialize(long tilesAmount)
        {
            _snapsBoosters.TextRenderer.Text = tilesAmount.ToShortenedString();
            _nameTxt.TextRenderer.Text = "Spotters";
        }

        public ContainerNode ExtractContainer()
        {
            // Detaches the inner container so the caller can add it under another node; after this
            // it is no longer a child of _sizeStatesContainer.
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon()
        {
            // The event name is a string handed to the node's state machine, so it needs to match
            // an event defined in the loaded scene object.
            _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon);
        }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            // The text nodes are searched under ContainerSize, so they travel with it when
            // ExtractContainer detaches it.
            _snapsBoosters = _containerSize.FindById<BitmapTextNode>("snapsBoosters");
            _nameTxt = _containerSize.FindById<BitmapTextNode>("nameTxt");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }
    }
}
