namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Formula
{
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3.Layout;

    [NotUniquePerMoment(32)]
    [DynamicSceneResource("UnifiedBenefitIcons/Formula{Standard}/iconTextCombinated.object")]
    /// <summary>
    /// Class BenefitWithTextHolderUiControl.
    /// Implements the <see cref="Slots.Common.Screen.LinearLayoutGroupUiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.LinearLayoutGroupUiControl" />
    public class BenefitWithTextHolderUiControl : LinearLayoutGroupUiControl
    {
        /// <summary>
        /// The icon text combinated
        /// </summary>
        protected LinearLayoutGroupNode _iconTextCombinated;

        /// <summary>
        /// Gets the holder.
        /// </summary>
        /// <value>The holder.</value>
        public LinearLayoutGroupNode Holder => _iconTextCombinated;

        /// <summary>
        /// Initializes a new instance of the <see cref="BenefitWithTextHolderUiControl"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        public BenefitWithTextHolderUiControl(LinearLayoutGroupNode rootNode) : base(rootNode)
        {
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _iconTextCombinated = _sceneObject.FindById<LinearLayoutGroupNode>("iconTextCombinated");
            base.InitializeComponents();
        }
    }
}
