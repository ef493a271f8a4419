/*
 * Holds a crafting box icon on a payment page, with pocket and regular display states, a 1-to-5
 * rarity display and a bubble that shows an item count. Four independent state nodes drive what is
 * shown: contentStates for layout, rarity_show for rarity, bubbleStates choosing between the box
 * and ticket bubbles, and amountBubbleStates for the count bubble's hide, little, medium and long
 * looks. The icon itself goes into the iconHolder layout group through SetIcon.
 */
using ZALVETIA.Common.Model.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PymentPages;

[SceneResource("UnifiedBenefitIcons/PaymentPageHolders/craftingRewardHolder.object")]
[NotUniquePerMoment(4)]
public class CraftBoxPaymentPageIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
{
    public CraftBoxPaymentPageIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Appends the icon to the linear layout group; repeated calls add more children rather than
    /// replacing the earlier one.
    /// </summary>
    public void SetIcon(LayoutElementUiControlBase icon)
    {
        _iconHolder.AddLayoutElementAsChild(icon);
    }

    /// <summary>
    /// Only 1 to 5 change the rarity display; for example, SetRarity(0) or SetRarity(7) sends
    /// nothing and leaves the previous rarity state in place.
    /// </summary>
    public void SetRarity(int rarity)
    {
        switch (rarity)
        {
            case 1:
                RarityShow_1Rarity();
                break;
            case 2:
                RarityShow_2Rarity();
                break;
            case 3:
                RarityShow_3Rarity();
                break;
            case 4:
                RarityShow_4Rarity();
                break;
            case 5:
                RarityShow_5Rarity();
                break;
        }
    }

    /// <summary>
    /// Hands both the bubble's state node and its text node to UIUtils.SetTipCount, so the state
    /// chosen for a given count and the text shown are decided there, not in this control.
    /// </summary>
    public void SetAmountBubble(int boxItemsTotalCount)
    {
        UIUtils.SetTipCount(_amountBubbleStates, _amountBubble, boxItemsTotalCount);
    }

    public void SetPocketState()
    {
        ContentStates_Pocket();
    }

    /// <summary>
    /// Regular maps to the scene's "overlapped" state.
    /// </summary>
    public void SetRegularState()
    {
        ContentStates_Overlapped();
    }

    #region GenerationStates

    /// <summary>
    /// These names must match the event strings sent by the generated state methods below; the
    /// bubble and amount methods are not called from this class itself.
    /// </summary>
    public static class States
    {
        public const string Overlapped = "overlapped";
        public const string Pocket = "pocket";
        public const string N1Rarity = "1_rarity";
        public const string N2Rarity = "2_rarity";
        public const string N3Rarity = "3_rarity";
        public const string N4Rarity = "4_rarity";
        public const string N5Rarity = "5_rarity";
        public const string Box = "box";
        public const string Ticket = "ticket";
        public const string Hide = "hide";
        public const string Little = "little";
        public const string Medium = "medium";
        public const string Long = "long";
    }

    public void ContentStates_Overlapped()
    {
        _contentStates.StateMachine.SendEvent("overlapped");
    }

    public void ContentStates_Pocket()
    {
        _contentStates.StateMachine.SendEvent("pocket");
    }

    public void RarityShow_1Rarity()
    {
        _rarity_show.StateMachine.SendEvent("1_rarity");
    }

    public void RarityShow_2Rarity()
    {
        _rarity_show.StateMachine.SendEvent("2_rarity");
    }

    public void RarityShow_3Rarity()
    {
        _rarity_show.StateMachine.SendEvent("3_rarity");
    }

    public void RarityShow_4Rarity()
    {
        _rarity_show.StateMachine.SendEvent("4_rarity");
    }

    public void RarityShow_5Rarity()
    {
        _rarity_show.StateMachine.SendEvent("5_rarity");
    }

    /// <summary>
    /// Switches the bubble node between its box and ticket looks; this is separate from
    /// amountBubbleStates, which sits inside it.
    /// </summary>
    public void BubbleStates_Box()
    {
        _bubbleStates.StateMachine.SendEvent("box");
    }

    public void BubbleStates_Ticket()
    {
        _bubbleStates.StateMachine.SendEvent("ticket");
    }

    public void AmountBubbleStates_Hide()
    {
        _amountBubbleStates.StateMachine.SendEvent("hide");
    }

    public void AmountBubbleStates_Little()
    {
        _amountBubbleStates.StateMachine.SendEvent("little");
    }

    public void AmountBubbleStates_Medium()
    {
        _amountBubbleStates.StateMachine.SendEvent("medium");
    }

    public void AmountBubbleStates_Long()
    {
        _amountBubbleStates.StateMachine.SendEvent("long");
    }

    #endregion

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _contentStates;
    protected LinearLayoutGroupNode _iconHolder;
    protected ControlNode _rarity_show;
    protected ControlNode _bubbleStates;
    protected ControlNode _amountBubbleStates;
    protected ContainerNode _notification;
    protected BitmapTextNode _amountBubble;
    protected LayeredBitmap2TextNode _ticketsAmountTxt;

    #endregion

    protected override void InitializeComponents()
    {
        _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
        _iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
        _rarity_show = _contentStates.FindById<ControlNode>("rarity_show");
        _bubbleStates = _contentStates.FindById<ControlNode>("bubbleStates");
        // The bindings nest: amountBubbleStates and notification are found under bubbleStates, and
        // amountBubble and ticketsAmountTxt under those, so this order must be kept.
        _amountBubbleStates = _bubbleStates.FindById<ControlNode>("amountBubbleStates");
        _notification = _bubbleStates.FindById<ContainerNode>("notification");
        _amountBubble = _amountBubbleStates.FindById<BitmapTextNode>("amountBubble");
        _ticketsAmountTxt = _notification.FindById<LayeredBitmap2TextNode>("ticketsAmountTxt");
        base.InitializeComponents();
    }

    #endregion
}
