/*
 * A lighter form of the promo holder: it caches only the layout group with id BenefitHolder at
 * initialization and lets callers add icons into it.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Formula
{
#region Usings
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
#endregion

[NotUniquePerMoment(32)]
[DynamicSceneResource("UnifiedBenefitIcons/Formula{Standard}/benefitWithRightTextHolder.object")]
public class IconWithRightTextHolderUiControl : LayoutElementUiControl
{
    #region Fields
    protected LinearLayoutGroupNode _benefitHolder;
    #endregion

    #region Constructors
    public IconWithRightTextHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Repeated calls append further children; the group must already have been found, or this
    /// throws on a null field.
    /// </summary>
    public void AttachIcon(LayoutElementUiControlBase icon) => _benefitHolder.AddLayoutElementAsChild(icon);
    protected override void InitializeComponents()
    {
        _benefitHolder = _sceneObject.FindById<LinearLayoutGroupNode>("BenefitHolder");
        base.InitializeComponents();
    }
    #endregion
}
}
