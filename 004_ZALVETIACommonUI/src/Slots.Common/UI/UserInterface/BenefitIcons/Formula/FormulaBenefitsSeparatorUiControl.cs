namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Formula
{
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3.Layout;

    [NotUniquePerMoment(16)]
    [DynamicSceneResource("UnifiedBenefitIcons/Formula{Standard}/plus{Black}.object")]
    /// <summary>
    /// Class FormulaBenefitsSeparatorUiControl.
    /// Implements the <see cref="Slots.Common.Screen.LayoutElementUiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.LayoutElementUiControl" />
    public class FormulaBenefitsSeparatorUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaBenefitsSeparatorUiControl"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        public FormulaBenefitsSeparatorUiControl(BoundsLayoutElementNode node) : base(node)
        {
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
