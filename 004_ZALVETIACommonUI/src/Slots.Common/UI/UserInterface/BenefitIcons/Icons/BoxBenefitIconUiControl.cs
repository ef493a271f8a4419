namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;

    [NotUniquePerMoment(126)]
    [DynamicSceneResource("BenefitIcons/Icons/{box1}.object")]
    /// <summary>
    /// Class BoxBenefitIconUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class BoxBenefitIconUiControl : UiControl
    {
        /// <summary>
        /// The location states
        /// </summary>
        protected ControlNode _locationStates;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoxBenefitIconUiControl"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        public BoxBenefitIconUiControl(AbstractNode node) : base(node)
        {
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _locationStates = _sceneObject.FindById<ControlNode>("locationStates");
            base.InitializeComponents();
        }
    }
}
