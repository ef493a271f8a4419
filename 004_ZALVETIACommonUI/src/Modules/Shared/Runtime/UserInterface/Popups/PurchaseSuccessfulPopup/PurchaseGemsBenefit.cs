/*
 * Presents a gem purchase as a tile. PostInitialize puts a shortened amount and the fixed label
 * "Gems" into two text nodes, and the size-state methods send bigIcon or smallIcon to the outer
 * control's state machine. The nodes are resolved in InitializeComponents, which has to run before
 * any other member is used.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Slots.Common.Utils;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/itemPurchaseGems.object")]
    public class PurchaseGemsBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _gemsBoosters;
        protected BitmapTextNode _nameTxt;

        public PurchaseGemsBenefit(AbstractNode rootNode) : base(rootNode)
        {

        }

        public void PostInitialize(long amount)
        {
            // Formatting of the long amount is left to the ToShortenedString extension; the label
            // on the next line does not depend on the amount.
            _gemsBoosters.TextRenderer.Text = amount.ToShortenedString();
            _nameTxt.TextRenderer.Text = "Gems";
        }

        public ContainerNode ExtractContainer()
        {
            // Removes the inner container from the size-state control and returns it, so the
            // caller can put it into its own layout.
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _gemsBoosters = _containerSize.FindById<BitmapTextNode>("gemsBoosters");
            _nameTxt = _containerSize.FindById<BitmapTextNode>("nameTxt");

            base.InitializeComponents();
        }
    }
}
