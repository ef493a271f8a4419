/*
 * Wraps the snaps-boosters scene object as a benefit tile with a single amount text. Unlike the
 * other tiles, its scene resource is declared with DynamicSceneResource. InitializeComponents
 * resolves the nodes, PostInitialize writes the amount, and ExtractContainer detaches
 * ContainerSize for the caller.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [global::Slots.Common.Scene.Resources.DynamicSceneResource("Popups/General/ItemPurchaseSnapsBoosters.object")]
    public class PurchaseSnapsBoostersBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _snapsBoosters;

        public PurchaseSnapsBoostersBenefit(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// The amount node stays inside the returned ContainerSize, so it can still be written
        /// after extraction.
        /// </summary>
        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        /// <summary>
        /// Writes the full integer through int.ToString, with no shortening or group separators.
        /// For example, 1500 is shown as 1500, whereas the crates tile formats its count with
        /// ToShortenedString.
        /// </summary>
        public void PostInitialize(int amount)
        {
            _snapsBoosters.TextRenderer.Text = amount.ToString();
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
        /// The amount node is looked up under ContainerSize, which is itself found under
        /// sizeStatesContainer.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _snapsBoosters = _containerSize.FindById<BitmapTextNode>("snapsBoosters");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }
    }
}
