namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;

    [NotUniquePerMoment(50)]
    [DynamicSceneResource("BenefitIcons/Icons/{cookingPoints}.object")]
    /// <summary>
    /// Class CraftPointsBenefitIconUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class CraftPointsBenefitIconUiControl : UiControl
    {
        /// <summary>
        /// The ribbon and double animation
        /// </summary>
        protected ControlNode _ribbonAndDoubleAnimation;
        /// <summary>
        /// The cooking points TXT item previous
        /// </summary>
        protected BitmapTextNode _cookingPointsTxtItemPrevious;
        /// <summary>
        /// The cooking points TXT item
        /// </summary>
        protected BitmapTextNode _cookingPointsTxtItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="CraftPointsBenefitIconUiControl"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        public CraftPointsBenefitIconUiControl(AbstractNode node) : base(node)
        {
        }

        /// <summary>
        /// Sets the amount.
        /// </summary>
        /// <value>The amount.</value>
        public double Amount
        {
            set => _cookingPointsTxtItem.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }

        /// <summary>
        /// Sets the amount of the previous.
        /// </summary>
        /// <value>The amount of the previous.</value>
        public double PreviousAmount
        {
            set => _cookingPointsTxtItemPrevious.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }

        #region States

        /// <summary>
        /// The states
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The craftingHatUsual
            /// </summary>
            public const string CraftingHatUsual = "craftingHatUsual";
            /// <summary>
            /// The showRibbon
            /// </summary>
            public const string ShowRibbon = "showRibbon";
            /// <summary>
            /// The moveRibbonToHat
            /// </summary>
            public const string MoveRibbonToHat = "moveRibbonToHat";
            /// <summary>
            /// The craftingHatDouble
            /// </summary>
            public const string CraftingHatDouble = "craftingHatDouble";
            /// <summary>
            /// The moveRibbonToHatCyclic
            /// </summary>
            public const string MoveRibbonToHatCyclic = "moveRibbonToHatCyclic";
        }

        /// <summary>
        /// Ribbons the and double animation crafting hat usual.
        /// </summary>
        public void RibbonAndDoubleAnimation_CraftingHatUsual()
        {
            _ribbonAndDoubleAnimation.StateMachine.SendEvent("craftingHatUsual");
        }

        /// <summary>
        /// Ribbons the and double animation show ribbon.
        /// </summary>
        public void RibbonAndDoubleAnimation_ShowRibbon()
        {
            _ribbonAndDoubleAnimation.StateMachine.SendEvent("showRibbon");
        }

        /// <summary>
        /// Ribbons the and double animation move ribbon to hat.
        /// </summary>
        public void RibbonAndDoubleAnimation_MoveRibbonToHat()
        {
            _ribbonAndDoubleAnimation.StateMachine.SendEvent("moveRibbonToHat");
        }

        /// <summary>
        /// Ribbons the and double animation crafting hat double.
        /// </summary>
        public void RibbonAndDoubleAnimation_CraftingHatDouble()
        {
            _ribbonAndDoubleAnimation.StateMachine.SendEvent("craftingHatDouble");
        }

        /// <summary>
        /// Ribbons the and double animation move ribbon to hat cyclic.
        /// </summary>
        public void RibbonAndDoubleAnimation_MoveRibbonToHatCyclic()
        {
            _ribbonAndDoubleAnimation.StateMachine.SendEvent("moveRibbonToHatCyclic");
        }


        #endregion

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _ribbonAndDoubleAnimation = _sceneObject.FindById<ControlNode>("ribbonAndDoubleAnimation");
            _cookingPointsTxtItemPrevious = _ribbonAndDoubleAnimation.FindById<BitmapTextNode>("cookingPointsTxtItemPrevious");
            _cookingPointsTxtItem = _ribbonAndDoubleAnimation.FindById<BitmapTextNode>("cookingPointsTxtItem");
            base.InitializeComponents();
        }
    }
}
