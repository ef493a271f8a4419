namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [NotUniquePerMoment(2)]
    [SceneResource("BenefitIcons/Icons/scratchCard.object")]
    /// <summary>
    /// Class ScratchCardBenefitIconUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class ScratchCardBenefitIconUiControl : UiControl
    {
        /// <summary>
        /// The icon type states
        /// </summary>
        protected ControlNode _iconTypeStates;

        /// <summary>
        /// The holder
        /// </summary>
        protected ContainerNode _holder;

        /// <summary>
        /// The disposal token
        /// </summary>
        private readonly CancellationTokenSource _disposeToken = new CancellationTokenSource();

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
            /// The new icon state
            /// </summary>
            public const string NewIcon = "new_icon";
        }

        /// <summary>
        /// The icon type default state.
        /// </summary>
        public void IconTypeStates_Default()
        {
            _iconTypeStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// The icon type new icon state.
        /// </summary>
        public void IconTypeStates_NewIcon()
        {
            _iconTypeStates.StateMachine.SendEvent("new_icon");
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ScratchCardBenefitIconUiControl"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        public ScratchCardBenefitIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Initializes the specified benefit information.
        /// </summary>
        /// <param name="shouldShowCustomIcon">if set to <c>true</c> [should show custom icon].</param>
        /// <param name="setIconToHolder">The set icon to holder.</param>
        public async void Init(bool shouldShowCustomIcon, Func<ContainerNode, CancellationToken, Task> setIconToHolder)
        {
            if (shouldShowCustomIcon)
            {
                try
                {
                    await setIconToHolder(_holder, _disposeToken.Token);

                    IconTypeStates_NewIcon();
                }
                catch (OperationCanceledException)
                {
                    // ignored
                }
                catch (Exception)
                {
                    IconTypeStates_Default();
                }
            }
            else
            {
                IconTypeStates_Default();
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _disposeToken.Cancel();
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _iconTypeStates = _sceneObject.FindById<ControlNode>("iconTypeStates");
            _holder = _iconTypeStates.FindById<ContainerNode>("holder");

            base.InitializeComponents();
        }
    }
}
