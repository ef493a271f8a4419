/*
 * Shows a lucky-item purchase as a tile whose single text node receives an integer amount.
 * InitializeComponents finds the size-state control, its "ContainerSize" child and the text node
 * inside it, and only then calls the base initialization. Callers choose the big or small layout
 * through state-machine events and may take the inner container out with ExtractContainer.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [DynamicSceneResource("Popups/General/luckyItem.object")]
    public class PurchaseLuckyItemBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _minutesValue;

        public PurchaseLuckyItemBenefit(AbstractNode rootNode) : base(rootNode)
        {

        }

        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void PostInitialize(int amount)
        {
            // The amount is written with default int formatting, e.g. 3 shows as "3".
            _minutesValue.TextRenderer.Text = amount.ToString();
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _minutesValue = _containerSize.FindById<BitmapTextNode>("minutesValue");

            base.InitializeComponents();
        }
    }
}
