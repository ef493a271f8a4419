/*
 * Shows one line of bitmap text inside a text layout element; the text node is found by its id
 * during component initialization, and Value then reads and writes that node's line renderer.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Formula
{
#region Usings
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
#endregion

[NotUniquePerMoment(32)]
[DynamicSceneResource("UnifiedBenefitIcons/FormulaDescribed{Standard}/text{White}.object")]
public class FormulaDescribedTextUiControl : TextLayoutElementUiControl
{
    #region Fields
    protected BitmapTextNode _rewardTxt;
    #endregion

    #region Values
    public string Value
    {
        // Until InitializeComponents has run the field is still null, so reading or writing Value
        // before then throws.
        get => _rewardTxt.TextLineRenderer.Text;
        set => _rewardTxt.TextLineRenderer.Text = value;
    }
    #endregion

    #region Constructors
    public FormulaDescribedTextUiControl(TextLayoutElementNode root) : base(root)
    {
    }
    #endregion

    #region Methods
    protected override void InitializeComponents()
    {
        _rewardTxt = _sceneObject.FindById<BitmapTextNode>("rewardTxt");
        base.InitializeComponents();
    }
    #endregion
}
}
