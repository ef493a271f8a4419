/*
 * Golden wheel tile with no value to fill in. It only resolves its nodes, lets callers switch the
 * outer control between the bigIcon and smallIcon states, and gives its inner container away
 * through ExtractContainer.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/GodenWheelBonus.object")]
    public class PurchaseGoldenWheelBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _gwNameTxt;

        public PurchaseGoldenWheelBenefit(AbstractNode node) : base(node)
        {

        }

        public ContainerNode ExtractContainer()
        {
            // Only the node found as "ContainerSize" is handed out; the outer control holding the
            // size states stays with this object and keeps receiving the size events.
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        protected override void InitializeComponents()
        {
            // The outer control is resolved from the scene object and the other nodes from beneath
            // it, which fixes the order of these assignments.
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _gwNameTxt = _containerSize.FindById<BitmapTextNode>("gwNameTxt");

            base.InitializeComponents();
        }
    }
}
