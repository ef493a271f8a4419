namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using ZALVETIA.Common.UI.UserInterface.Popups.StampCard;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;

    [NotUniquePerMoment(12)]
    [SceneResource("BenefitIcons/Icons/stampCard.object")]
    /// <summary>
    /// Class StampCardBenefitUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class StampCardBenefitUiControl : UiControl
    {
        /// <summary>
        /// The benefit controller
        /// </summary>
        private readonly IStampCardBenefitController _benefitController;

        /// <summary>
        /// Initializes a new instance of the <see cref="StampCardBenefitUiControl"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="benefitController">The benefit controller.</param>
        public StampCardBenefitUiControl(AbstractNode node, IStampCardBenefitController benefitController) : base(node)
        {
            _benefitController = benefitController;
            AddOwnership(_benefitController);
        }

        /// <summary>
        /// Initializes the specified benefit status.
        /// </summary>
        /// <param name="benefitStatus">The benefit status.</param>
        public void Init(StampCardBenefitStatus benefitStatus)
        {
            _benefitController.Init(benefitStatus);
            _benefitController.Update += UpdateState;

            UpdateState();
        }

        /// <summary>
        /// Updates the state.
        /// </summary>
        private void UpdateState()
        {
            if (_benefitController.Available)
            {
                Visible = true;
                return;
            }

            Visible = false;
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
