/*
 * Shows a reward string inside a text layout element; the text node is cached by the id rewardTxt
 * during initialization, and SetRewardText writes to it.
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
[DynamicSceneResource("UnifiedBenefitIcons/Formula{Standard}/textWithPromoHolder.object")]
public class TextWithPromoHolderUiControl : TextLayoutElementUiControl
{
    #region Fields
    protected BitmapTextNode _rewardTxt;
    #endregion

    #region Constructors
    public TextWithPromoHolderUiControl(TextLayoutElementNode rootNode) : base(rootNode)
    {
    }
    #endregion

    #region Methods
    /// <summary>
    /// Writes through TextRenderer, not the TextLineRenderer used by the formula text controls;
    /// calling it before initialization hits a null field.
    /// </summary>
    public void SetRewardText(string reward) => _rewardTxt.TextRenderer.Text = reward;
    protected override void InitializeComponents()
    {
        _rewardTxt = _sceneObject.FindById<BitmapTextNode>("rewardTxt");
        base.InitializeComponents();
    }
    #endregion
}
}
