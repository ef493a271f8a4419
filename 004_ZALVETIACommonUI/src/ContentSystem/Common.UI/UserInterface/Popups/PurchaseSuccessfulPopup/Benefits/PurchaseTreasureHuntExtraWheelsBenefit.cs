/*
 * Wraps the treasure-hunt extra-wheels purchase item as a benefit control. InitializeComponents
 * finds a state container, ContainerSize inside it, and a count node and a label node inside
 * ContainerSize. PostInitialize sets the count and switches the label's state machine between the
 * singular and plural states. The size methods send big or small icon events, and ExtractContainer
 * detaches ContainerSize so the count and label can be placed in another holder together.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Popups/General/treasureHunt.object")]
    public class PurchaseTreasureHuntExtraWheelsBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;

        protected ContainerNode _containerSize;

        protected BitmapTextNode _extraWheels;

        protected ControlNode _treasureHunt_txt;

        /// <summary>
        ///     Initializes new instance of the <see cref="PurchaseTreasureHuntExtraWheelsBenefit" />.
        /// </summary>
        /// <param name="rootNode">The scene object that represents the node of popup browser.</param>
        public PurchaseTreasureHuntExtraWheelsBenefit(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void PostInitialize(int wheelsAmount)
        {
            // The count is set through the renderer's Number property, not as formatted text.
            this._extraWheels.TextRenderer.Number = wheelsAmount;
            // Only counts above 1 use the plural state: 2 gives wheels, while 1, 0 and negative
            // values give wheel.
            if (wheelsAmount > 1)
            {
                this.TreasureHuntTxt_Wheels();
            }
            else
            {
                this.TreasureHuntTxt_Wheel();
            }
        }

        public ContainerNode ExtractContainer()
        {
            // The node is removed from the state container before it is returned, so the caller
            // receives it without a parent and owns it from then on.
            this._sizeStatesContainer.RemoveChild(this._containerSize);
            return this._containerSize;
        }

        public void SizeStatesContainer_BigIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseTreasureHuntExtraWheelsBenefit.States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseTreasureHuntExtraWheelsBenefit.States.SmallIcon);
        }

        public void TreasureHuntTxt_Wheel()
        {
            this._treasureHunt_txt.StateMachine.SendEvent(PurchaseTreasureHuntExtraWheelsBenefit.States.Wheel);
        }

        public void TreasureHuntTxt_Wheels()
        {
            this._treasureHunt_txt.StateMachine.SendEvent(PurchaseTreasureHuntExtraWheelsBenefit.States.Wheels);
        }

        /// <inheritdoc/>
        protected override void InitializeComponents()
        {
            this._sizeStatesContainer = this._sceneObject.FindById<ControlNode>("sizeStatesContainer");
            this._containerSize = this._sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            this._extraWheels = this._containerSize.FindById<BitmapTextNode>("ExtraWheels");
            // The count and label are both searched inside ContainerSize, so they travel together
            // when it is extracted. base.InitializeComponents runs after these lookups.
            this._treasureHunt_txt = this._containerSize.FindById<ControlNode>("treasureHunt_txt");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";

            public const string SmallIcon = "smallIcon";
            
            public const string Wheel = "wheel";
            
            public const string Wheels = "wheels";
        }
    }
}
