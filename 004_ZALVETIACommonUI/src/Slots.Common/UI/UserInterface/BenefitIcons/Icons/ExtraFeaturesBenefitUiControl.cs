namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using System.Threading.Tasks;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;

    [NotUniquePerMoment(12)]
    [SceneResource("BenefitIcons/Icons/extraFeatures.object")]
    /// <summary>
    /// Class ExtraFeaturesBenefitUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class ExtraFeaturesBenefitUiControl : UiControl
    {
        /// <summary>
        /// The benefit controller
        /// </summary>
        private readonly IExtraFeaturesBenefitController _benefitController;

        /// <summary>
        /// The bar anim
        /// </summary>
        protected ControlNode _bar_anim;
        /// <summary>
        /// The bar
        /// </summary>
        protected ContainerNode _bar;
        /// <summary>
        /// The bar holder
        /// </summary>
        protected ContainerNode _bar_holder;

        #region States

        /// <summary>
        /// The states
        /// </summary>
        public static class States
        {
            /// <summary>
            /// The default state
            /// </summary>
            public const string Default = "default";
            /// <summary>
            /// The hide state
            /// </summary>
            public const string Hide = "hide";
            /// <summary>
            /// The show state
            /// </summary>
            public const string Show = "show";
        }

        /// <summary>
        /// Bars the animation default.
        /// </summary>
        public void BarAnim_Default()
        {
            _bar_anim.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Bars the animation hide.
        /// </summary>
        public void BarAnim_Hide()
        {
            _bar_anim.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Bars the animation show.
        /// </summary>
        public void BarAnim_Show()
        {
            _bar_anim.StateMachine.SendEvent("show");
        }

        #endregion

        /// <summary>
        /// Gets the holder.
        /// </summary>
        /// <value>The holder.</value>
        public ContainerNode Holder => _bar_holder;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtraFeaturesBenefitUiControl"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="benefitController">The benefit controller.</param>
        public ExtraFeaturesBenefitUiControl(AbstractNode node, IExtraFeaturesBenefitController benefitController) : base(node)
        {
            _benefitController = benefitController;

            AddOwnership(_benefitController);
        }

        /// <summary>
        /// Initializes the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void Init(ExtraFeaturesBenefitParameters parameters)
        {
            _benefitController.Init(parameters, this);
        }

        /// <summary>
        /// Shows the asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        public Task ShowAsync()
        {
            return _bar_anim.PostStateMachineEventAsync(States.Show);
        }

        /// <summary>
        /// Hides the asynchronous.
        /// </summary>
        /// <returns>Task.</returns>
        public Task HideAsync()
        {
            return _bar_anim.PostStateMachineEventAsync(States.Hide);
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _bar_anim = _sceneObject.FindById<ControlNode>("bar_anim");
            _bar = _bar_anim.FindById<ContainerNode>("bar");
            _bar_holder = _bar.FindById<ContainerNode>("bar_holder");

            base.InitializeComponents();
        }
    }
}
