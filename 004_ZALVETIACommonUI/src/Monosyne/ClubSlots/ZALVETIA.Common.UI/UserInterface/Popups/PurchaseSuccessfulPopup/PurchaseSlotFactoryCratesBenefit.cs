/*
 * Wraps the crates scene object as a benefit tile showing an amount and a label.
 * InitializeComponents resolves the nodes, and PostInitialize formats the count and writes the
 * fixed label. ExtractContainer detaches ContainerSize for the caller, and the size state machine
 * takes the bigIcon and smallIcon events.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [global::Slots.Common.Scene.Resources.SceneResource("Popups/General/itemPurchaseCrates.object")]
    public class PurchaseSlotFactoryCratesBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _cratesAmount;
        protected BitmapTextNode _nameTxt;

        public PurchaseSlotFactoryCratesBenefit(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// The amount is turned into text by the ToShortenedString extension from
        /// Slots.Common.Utils, not by plain ToString. The label is the fixed literal Crates and
        /// does not depend on the input.
        /// </summary>
        public void PostInitialize(long amount)
        {
            _cratesAmount.TextRenderer.Text = amount.ToShortenedString();
            _nameTxt.TextRenderer.Text = "Crates";
        }

        /// <summary>
        /// Returns the ContainerSize node after removing it from sizeStatesContainer; the amount
        /// and label nodes remain inside it.
        /// </summary>
        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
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
        /// cratesAmount and nameTxt are searched under ContainerSize, so ContainerSize must be
        /// found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _cratesAmount = _containerSize.FindById<BitmapTextNode>("cratesAmount");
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
