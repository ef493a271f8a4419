/*
 * Wraps the treat-points purchase item as a benefit control. InitializeComponents finds a state
 * container, the ContainerSize node inside it and the points text inside that. PostInitialize
 * writes a shortened form of the amount. The size methods send big or small icon events to the
 * state container, and ExtractContainer detaches ContainerSize so a caller can add it to another
 * holder.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Slots.Common.Utils;

    [SceneResource("Popups/General/ItemPurchaseTreatPoints.object")]
    public class PurchaseTreatPointsBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;

        protected ContainerNode _containerSize;

        protected BitmapTextNode _treatPoints;

        /// <summary>
        ///     Initializes new instance of the <see cref="PurchaseTreatPointsBenefit" />.
        /// </summary>
        /// <param name="rootNode">The scene object that represents the node of popup browser.</param>
        public PurchaseTreatPointsBenefit(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void PostInitialize(int treatPointsAmount)
        {
            // The amount is shown in the shortened form that ToShortenedString returns for
            // arguments 4 and 1, not as the full number.
            this._treatPoints.TextRenderer.Text = treatPointsAmount.ToShortenedString(4, 1);
        }

        public ContainerNode ExtractContainer()
        {
            // After removal the caller owns the returned node, while the size methods still send
            // their events to _sizeStatesContainer.
            this._sizeStatesContainer.RemoveChild(this._containerSize);
            return this._containerSize;
        }

        public void SizeStatesContainer_BigIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseTreatPointsBenefit.States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseTreatPointsBenefit.States.SmallIcon);
        }

        /// <inheritdoc/>
        protected override void InitializeComponents()
        {
            this._sizeStatesContainer = this._sceneObject.FindById<ControlNode>("sizeStatesContainer");
            this._containerSize = this._sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            // The text is looked up inside ContainerSize so it moves with the extracted node; base
            // setup runs last.
            this._treatPoints = this._containerSize.FindById<BitmapTextNode>("TreatPoints");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";

            public const string SmallIcon = "smallIcon";
        }
    }
}
