/*
 * Holds a scapes box icon with a value label in the reward area. SetIcon places the icon into the
 * iconHolder layout group and SetValue writes the label. Unlike RewardAreaIconHolderUiControl,
 * this holder has no colour states and does not copy its content's bounds.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.RewardArea;

[NotUniquePerMoment(30)]
[DynamicSceneResource("UnifiedBenefitIcons/RewardAreaHolders{Small}/scapesBoxRewardHolder.object")]
public class ScapesBoxRewardAreaIconHolderUiControl : LayoutElementUiControl
{
    public ScapesBoxRewardAreaIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Each call appends another child to the layout group.
    /// </summary>
    public void SetIcon(LayoutElementUiControlBase icon)
    {
        _iconHolder.AddLayoutElementAsChild(icon);
    }

    /// <summary>
    /// The string is shown as given, so any number formatting is left to the caller.
    /// </summary>
    public void SetValue(string value)
    {
        _value.TextLineRenderer!.Text = value;
    }

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _contentStates;
    protected LinearLayoutGroupNode _iconHolder;
    protected BitmapTextNode _value;

    #endregion

    protected override void InitializeComponents()
    {
        // Used here only as the search root for the other two bindings, so it must be bound first.
        _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
        _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
        _value = _contentStates.FindById<BitmapTextNode>("value");
        base.InitializeComponents();
    }

    #endregion
}
