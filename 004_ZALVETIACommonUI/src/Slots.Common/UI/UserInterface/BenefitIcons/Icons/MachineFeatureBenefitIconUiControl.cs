namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.Images;
    using Slots.Common.MachinePurchase;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;

    [NotUniquePerMoment(5)]
    [DynamicSceneResource("BenefitIcons/Icons/machineFeatures{Big}.object")]
    /// <summary>
    /// Class MachineFeatureBenefitIconUiControl.
    /// Implements the <see cref="Slots.Common.Screen.UiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.UiControl" />
    public class MachineFeatureBenefitIconUiControl : UiControl
    {
        /// <summary>
        /// The load image helper
        /// </summary>
        private readonly ILoadImageHelper _loadImageHelper;
        /// <summary>
        /// The disposal token
        /// </summary>
        private readonly CancellationTokenSource _disposeToken = new CancellationTokenSource();

        /// <summary>
        /// The icon placeholder
        /// </summary>
        protected ControlNode _icon_placeholder;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineFeatureBenefitIconUiControl"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="loadImageHelper">The load image helper.</param>
        public MachineFeatureBenefitIconUiControl(AbstractNode rootNode, ILoadImageHelper loadImageHelper) : base(rootNode)
        {
            _loadImageHelper = loadImageHelper;

            _loadImageHelper.Tag = "MachineFeatureBenefitIconUiControl";
        }

        /// <summary>
        /// Initializes the specified benefit information.
        /// </summary>
        /// <param name="benefitInfo">The benefit information.</param>
        public async void Init(MachineFeatureBenefitInfoBase benefitInfo)
        {
            await InitAsync(benefitInfo);
        }

        /// <summary>
        /// Initializes the asynchronous.
        /// </summary>
        /// <param name="benefitInfo">The benefit information.</param>
        public async Task InitAsync(MachineFeatureBenefitInfoBase benefitInfo)
        {
            if (string.IsNullOrWhiteSpace(benefitInfo.BenefitIconUrl))
            {
                return;
            }

            try
            {
                await _loadImageHelper.LoadImageAsync(
                    _icon_placeholder,
                    benefitInfo.BenefitIconUrl,
                    true,
                    _disposeToken.Token);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _loadImageHelper.Dispose();
                _disposeToken.Cancel();
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _icon_placeholder = _sceneObject.FindById<ControlNode>("icon_placeholder");
            base.InitializeComponents();
        }
    }
}
