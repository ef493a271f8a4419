/*
 * Holds a reward icon with a value label in the reward area. Text colour is switched between white
 * and yellow through a state node. On initialize it adopts the bounds of its inner content node,
 * so layout sizes the control by its content. SetIcon and SetValue fill the icon group and the
 * label, which sits inside the colour state node.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.RewardArea;

[NotUniquePerMoment(30)]
[DynamicSceneResource("UnifiedBenefitIcons/RewardAreaHolders{Small}/commonRewardHolder.object")]
public class RewardAreaIconHolderUiControl : LayoutElementUiControl
{
    public RewardAreaIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Reads _contentStates, so the node must already be bound by InitializeComponents when this
    /// runs.
    /// </summary>
    protected override void OnInitialize()
    {
        base.OnInitialize();
        // Copies the content's bounding rect once; later changes to the content size are not
        // copied back to this control.
        BoundingRect = _contentStates.BoundingRect;
    }

    /// <summary>
    /// Appends the icon to the layout group without clearing earlier children.
    /// </summary>
    public void SetIcon(LayoutElementUiControlBase icon)
    {
        _iconHolder.AddLayoutElementAsChild(icon);
    }

    public void SetValue(string value)
    {
        _value.TextLineRenderer!.Text = value;
    }

    /// <summary>
    /// The yellow look comes from the textColorStates node, which contains the value text, so the
    /// state recolours that label.
    /// </summary>
    public void SetYellowText()
    {
        TextColorStates_Yellow();
    }

    public void SetWhiteText()
    {
        TextColorStates_White();
    }

    public void TextColorStates_White()
    {
        _textColorStates.StateMachine.SendEvent("white");
    }

    public void TextColorStates_Yellow()
    {
        _textColorStates.StateMachine.SendEvent("yellow");
    }

    #region GenerationStates

    public static class States
    {
        public const string White = "white";
        public const string Yellow = "yellow";
    }

    #endregion

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _contentStates;
    protected LinearLayoutGroupNode _iconHolder;
    protected ControlNode _textColorStates;
    protected BitmapTextNode _value;

    #endregion

    protected override void InitializeComponents()
    {
        // The nesting requires this order: contentStates, then iconHolder and textColorStates
        // under it, and value under textColorStates.
        _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
        _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
        _textColorStates = _contentStates.FindById<ControlNode>("textColorStates");
        _value = _textColorStates.FindById<BitmapTextNode>("value");
        base.InitializeComponents();
    }

    #endregion
}
