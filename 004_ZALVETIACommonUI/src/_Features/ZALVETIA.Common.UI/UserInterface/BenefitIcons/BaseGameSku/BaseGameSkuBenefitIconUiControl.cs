/*
 * Shows a benefit icon whose image is downloaded from a URL into a placeholder node. The
 * constructor tags the image helper, InitializeComponents binds the placeholder, and Init or
 * InitAsync then starts the load. Dispose cancels any load still running. Until InitAsync
 * completes, or if the URL is blank, the placeholder keeps whatever the scene object defines.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.BaseGameSku;
using Slots.Common.Images;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;

[NotUniquePerMoment(5)]
[DynamicSceneResource("BenefitIcons/Icons/machineFeatures{Big}.object")]
public class BaseGameSkuBenefitIconUiControl : UiControl
{
    private readonly ILoadImageHelper _loadImageHelper;
    /// <summary>
    /// Owned by this control and cancelled in Dispose; its token is passed to every load, so a load
    /// still running when the control goes away ends with OperationCanceledException.
    /// </summary>
    private readonly CancellationTokenSource _disposeToken = new();

    public BaseGameSkuBenefitIconUiControl(AbstractNode rootNode, ILoadImageHelper loadImageHelper) : base(rootNode)
    {
        _loadImageHelper = loadImageHelper;
        _loadImageHelper.Tag = nameof(BaseGameSkuBenefitIconUiControl);
    }

    /// <summary>
    /// Fire-and-forget entry point for callers that cannot await; the work is all in InitAsync.
    /// </summary>
    public async void Init(BaseGameSkuBenefitInfoBase benefitInfo)
    {
        await InitAsync(benefitInfo);
    }

    public async Task InitAsync(BaseGameSkuBenefitInfoBase benefitInfo)
    {
        // Null, empty or whitespace-only URLs skip the download entirely.
        if (string.IsNullOrWhiteSpace(benefitInfo.BenefitIconUrl))
        {
            return;
        }

        try
        {
            // Needs _icon_placeholder already bound by InitializeComponents, since the image is
            // loaded into that node.
            await _loadImageHelper.LoadImageAsync(_icon_placeholder, benefitInfo.BenefitIconUrl, cancellationToken: _disposeToken.Token);
        }
        catch (OperationCanceledException) { }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The helper was handed in through the constructor but is disposed here, so this
            // control ends its lifetime.
            _loadImageHelper.Dispose();
            _disposeToken.Cancel();
        }

        base.Dispose(disposing);
    }
    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _icon_placeholder;

    #endregion

    protected override void InitializeComponents()
    {
        _icon_placeholder = _sceneObject.FindById<ControlNode>("icon_placeholder");
        base.InitializeComponents();
    }

    #endregion
}
