/*
 * Holds a general reward icon on a payment page, together with a text value, and implements the
 * shared pocket and regular states. SetIcon places the icon into the iconHolder layout group and
 * SetValue writes the text, and both nodes live under the contentStates node that switches between
 * overlapped and pocket.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PymentPages;

[NotUniquePerMoment(12)]
[DynamicSceneResource("UnifiedBenefitIcons/PaymentPageHolders/commonRewardHolder.object")]
public class PaymentPageIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
{
    public PaymentPageIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Adds the icon as another child of the layout group; nothing already in the holder is removed
    /// first.
    /// </summary>
    public void SetIcon(LayoutElementUiControlBase icon)
    {
        _iconHolder.AddLayoutElementAsChild(icon);
    }

    /// <summary>
    /// The caller supplies the final display string, since the text is written exactly as given
    /// with no formatting here.
    /// </summary>
    public void SetValue(string value)
    {
        _value.TextLineRenderer!.Text = value;
    }

    public void SetPocketState()
    {
        ContentStates_Pocket();
    }

    /// <summary>
    /// The regular state sends the scene's "overlapped" event.
    /// </summary>
    public void SetRegularState()
    {
        ContentStates_Overlapped();
    }

    #region GenerationStates

    public static class States
    {
        public const string Overlapped = "overlapped";
        public const string Pocket = "pocket";
    }

    public void ContentStates_Overlapped()
    {
        _contentStates.StateMachine.SendEvent("overlapped");
    }

    public void ContentStates_Pocket()
    {
        _contentStates.StateMachine.SendEvent("pocket");
    }

    #endregion

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _contentStates;
    protected LinearLayoutGroupNode _iconHolder;
    /// <summary>
    /// Uses a layered text node type that differs from the sibling holders, so SetValue goes
    /// through this node's own renderer.
    /// </summary>
    protected LayeredBitmap3TextNode _value;

    #endregion

    protected override void InitializeComponents()
    {
        // Found first because iconHolder and value are searched beneath it.
        _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
        _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
        _value = _contentStates.FindById<LayeredBitmap3TextNode>("value");
        base.InitializeComponents();
    }

    #endregion
}
