/*
 * Wraps the swap-pass purchase item as a benefit control. InitializeComponents finds a state
 * container, the ContainerSize node inside it and the amount text inside that. PostInitialize
 * writes the amount, and the size methods switch the state container between big and small icons.
 * ExtractContainer detaches ContainerSize so a caller, such as RewardAnimationItem.AddBenefitItem,
 * can place it elsewhere.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Popups/General/ItemPurchaseSwapPass.object")]
    public class PurchaseSwapPassBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;

        protected ContainerNode _containerSize;

        protected BitmapTextNode _extraKey;

        /// <summary>
        ///     Initializes new instance of the <see cref="PurchaseSwapPassBenefit" />.
        /// </summary>
        /// <param name="node">The scene object that represents the node of popup browser.</param>
        public PurchaseSwapPassBenefit(AbstractNode node)
            : base(node)
        {
        }

        public void PostInitialize(int swapAmount)
        {
            // The amount is formatted by ToCommaSeparatedString.
            this._extraKey.TextRenderer.Text = swapAmount.ToCommaSeparatedString();
        }

        public ContainerNode ExtractContainer()
        {
            // The node is removed before it is returned, so it has no parent when the caller adds
            // it to a new holder. Size events sent later still go to _sizeStatesContainer, which
            // no longer holds this node.
            this._sizeStatesContainer.RemoveChild(this._containerSize);
            return this._containerSize;
        }

        public void SizeStatesContainer_BigIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseSwapPassBenefit.States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseSwapPassBenefit.States.SmallIcon);
        }

        /// <inheritdoc/>
        protected override void InitializeComponents()
        {
            this._sizeStatesContainer = this._sceneObject.FindById<ControlNode>("sizeStatesContainer");
            this._containerSize = this._sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            // The text is searched inside ContainerSize so it stays with the node that
            // ExtractContainer hands out. base.InitializeComponents runs only after these fields
            // are set.
            this._extraKey = this._containerSize.FindById<BitmapTextNode>("ExtraKey");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";

            public const string SmallIcon = "smallIcon";
        }
    }
}
