/*
 * Wraps the promotion wheel icon scene and exposes its benefitHolder node as IconHolder, where
 * callers attach the wheel icon content.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PlainIcons;

[NotUniquePerMoment(10)]
[DynamicSceneResource("UnifiedBenefitIcons/CommonIcons{Standard}/promotionWheel.object")]
public class PromotionWheelIconHolderUiControl : LayoutElementUiControl
{
    /// <summary>
    /// Null until InitializeComponents binds it.
    /// </summary>
    public ControlNode IconHolder => _benefitHolder;

    public PromotionWheelIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _benefitHolder;

    #endregion

    protected override void InitializeComponents()
    {
        // The scene object must contain a node with the id "benefitHolder".
        _benefitHolder = _sceneObject.FindById<ControlNode>("benefitHolder");
        base.InitializeComponents();
    }

    #endregion
}
