/*
 * Holds a chest icon on a payment page. It implements the shared pocket and regular display states
 * and shows a rarity of 1 to 5 stars. The icon is added as a child of the iconHolder layout group,
 * and rarity and content layout are driven by two separate state nodes under contentStates, so
 * setting one does not reset the other.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PymentPages;

[NotUniquePerMoment(4)]
[DynamicSceneResource("UnifiedBenefitIcons/PaymentPageHolders/chestRewardHolder.object")]
public class ChestPaymentPageIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
{
    public ChestPaymentPageIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Each call adds another child; nothing already in the holder is removed.
    /// </summary>
    public void SetIcon(LayoutElementUiControlBase icon)
    {
        _iconHolder.AddLayoutElementAsChild(icon);
    }

    /// <summary>
    /// Values 1 to 5 select the matching star state; any other value, including 0 or 6, sends no
    /// event, and the earlier rarity stays shown.
    /// </summary>
    public void SetRarity(int rarity)
    {
        switch (rarity)
        {
            case 1:
                Rarity_1Stars();
                break;
            case 2:
                Rarity_2Stars();
                break;
            case 3:
                Rarity_3Stars();
                break;
            case 4:
                Rarity_4Stars();
                break;
            case 5:
                Rarity_5Stars();
                break;
        }
    }

    public void SetPocketState()
    {
        ContentStates_Pocket();
    }

    /// <summary>
    /// The regular state maps to the scene's "overlapped" state.
    /// </summary>
    public void SetRegularState()
    {
        ContentStates_Overlapped();
    }

    #region GenerationStates

    /// <summary>
    /// These names match the event strings that the ContentStates and Rarity methods send.
    /// </summary>
    public static class States
    {
        public const string Overlapped = "overlapped";
        public const string Pocket = "pocket";
        public const string N1Stars = "1_stars";
        public const string N2Stars = "2_stars";
        public const string N3Stars = "3_stars";
        public const string N4Stars = "4_stars";
        public const string N5Stars = "5_stars";
    }

    public void ContentStates_Overlapped()
    {
        _contentStates.StateMachine.SendEvent("overlapped");
    }

    public void ContentStates_Pocket()
    {
        _contentStates.StateMachine.SendEvent("pocket");
    }

    public void Rarity_1Stars()
    {
        _rarity.StateMachine.SendEvent("1_stars");
    }

    public void Rarity_2Stars()
    {
        _rarity.StateMachine.SendEvent("2_stars");
    }

    public void Rarity_3Stars()
    {
        _rarity.StateMachine.SendEvent("3_stars");
    }

    public void Rarity_4Stars()
    {
        _rarity.StateMachine.SendEvent("4_stars");
    }

    public void Rarity_5Stars()
    {
        _rarity.StateMachine.SendEvent("5_stars");
    }

    #endregion

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _contentStates;
    protected LinearLayoutGroupNode _iconHolder;
    protected ControlNode _rarity;

    #endregion

    protected override void InitializeComponents()
    {
        // contentStates is bound first because iconHolder and rarity are both searched beneath it.
        _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
        _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
        _rarity = _contentStates.FindById<ControlNode>("rarity");
        base.InitializeComponents();
    }

    #endregion
}
