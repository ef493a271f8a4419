namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Slots.Common.BaseGameSku;
    using Slots.Common.Images;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;

    [NotUniquePerMoment(15)]
    [DynamicSceneResource("UnifiedBenefitIcons/CommonIcons{Standard}/machineFeatures.object")]
    /// <summary>
    /// Class BaseGameSkuBenefitUiControl.
    /// Implements the <see cref="Slots.Common.Screen.LayoutElementUiControl" />
    /// </summary>
    /// <seealso cref="Slots.Common.Screen.LayoutElementUiControl" />
    public class BaseGameSkuBenefitUiControl : LayoutElementUiControl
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
        /// Initializes a new instance of the <see cref="BaseGameSkuBenefitUiControl"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="loadImageHelper">The load image helper.</param>
        public BaseGameSkuBenefitUiControl(BoundsLayoutElementNode rootNode, ILoadImageHelper loadImageHelper) : base(rootNode)
        {
            _loadImageHelper = loadImageHelper;

            _loadImageHelper.Tag = "BaseGameSkuBenefitUiControl";
        }


        /// <summary>
        /// Initializes the specified benefit information.
        /// </summary>
        /// <param name="benefitInfo">The benefit information.</param>
        public async void Init(BaseGameSkuBenefitInfoBase benefitInfo)
        {
            await InitAsync(benefitInfo);
        }

        /// <summary>
        /// Initializes the asynchronous.
        /// </summary>
        /// <param name="benefitInfo">The benefit information.</param>
        public async Task InitAsync(BaseGameSkuBenefitInfoBase benefitInfo)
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
                _disposeToken.Cancel();
                _loadImageHelper.Dispose();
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
