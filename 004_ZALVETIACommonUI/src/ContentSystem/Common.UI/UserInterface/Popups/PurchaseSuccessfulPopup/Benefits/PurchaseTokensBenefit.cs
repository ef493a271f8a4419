/*
 * Wraps the tokens purchase item as a benefit control with the same structure as the other
 * purchase benefits. A state container holds ContainerSize, and ContainerSize holds the amount
 * text. PostInitialize writes the amount, the size methods send big or small icon events, and
 * ExtractContainer detaches ContainerSize for use in another holder.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Popups/General/itemPurchaseTokens.object")]
    public class PurchaseTokensBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;

        protected ContainerNode _containerSize;

        protected BitmapTextNode _snapsBoosters;

        /// <summary>
        ///     Initializes new instance of the <see cref="PurchaseTokensBenefit" />.
        /// </summary>
        /// <param name="node">The scene object that represents the node of popup browser.</param>
        public PurchaseTokensBenefit(AbstractNode node)
            : base(node)
        {
        }

        public void PostInitialize(long amount)
        {
            // This is a plain long.ToString, so unlike the swap-pass amount no thousands
            // separators are added.
            this._snapsBoosters.TextRenderer.Text = amount.ToString();
        }

        public ContainerNode ExtractContainer()
        {
            // The caller takes the detached node, and later size events still target
            // _sizeStatesContainer.
            this._sizeStatesContainer.RemoveChild(this._containerSize);
            return this._containerSize;
        }

        public void SizeStatesContainer_BigIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseTokensBenefit.States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseTokensBenefit.States.SmallIcon);
        }

        /// <inheritdoc/>
        protected override void InitializeComponents()
        {
            this._sizeStatesContainer = this._sceneObject.FindById<ControlNode>("sizeStatesContainer");
            this._containerSize = this._sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            // The amount text is looked up inside ContainerSize, so it moves with the extracted
            // node. base setup runs last.
            this._snapsBoosters = this._containerSize.FindById<BitmapTextNode>("snapsBoosters");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";

            public const string SmallIcon = "smallIcon";
        }
    }
}
