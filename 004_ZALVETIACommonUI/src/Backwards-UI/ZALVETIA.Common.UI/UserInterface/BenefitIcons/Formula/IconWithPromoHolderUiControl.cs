/*
 * Holds benefit icons in a linear layout group and shows a multiplier as ribbon text; both nodes
 * are found by id during initialization, which must run before AttachIcon or SetMultiplier.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Formula
{
#region Usings
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
#endregion

[NotUniquePerMoment(maxInstanceCount: 20)]
[DynamicSceneResource("UnifiedBenefitIcons/Formula{Standard}/iconWithPromoHolder.object")]
public class IconWithPromoHolderUiControl : LayoutElementUiControl
{
    #region Fields
    protected LinearLayoutGroupNode _benefitHolder;
    protected BitmapTextNode _ribbonText;
    #endregion

    #region Constructors
    public IconWithPromoHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Each call adds one more child to the group; nothing here removes icons added earlier.
    /// </summary>
    public void AttachIcon(LayoutElementUiControlBase icon) => _benefitHolder.AddLayoutElementAsChild(icon);
    /// <summary>
    /// Uses culture-sensitive double.ToString, so 1.5 may show as "1,5" in some cultures, while 2
    /// shows as "2".
    /// </summary>
    public void SetMultiplier(double multiplier) => _ribbonText.TextRenderer.Text = multiplier.ToString();
    protected override void InitializeComponents()
    {
        _benefitHolder = _sceneObject.FindById<LinearLayoutGroupNode>("BenefitHolder");
        _ribbonText = _sceneObject.FindById<BitmapTextNode>("ribbonText");
        base.InitializeComponents();
    }
    #endregion
}
}
