/*
 * Displays one milestone checkpoint on a progress panel: a row of reward icons plus an optional
 * coin amount. A state node switches between coin, noCoin and completed looks, and
 * CoinsPositionNode reports where coins should fly to depending on the current state. Callers fill
 * IconsHolder, set the text with SetCoinsAmount, and then choose a state through the Set and Hide
 * methods.
 */
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.ProgressPanel;

[NotUniquePerMoment(20)]
[SceneResource("UnifiedBenefitIcons/ProgressPanelHolders/milestoneHolder.object")]
public class MilestoneCheckpointUiControl : UiControl
{
    public LinearLayoutGroupNode IconsHolder => _rewardHolder;
    /// <summary>
    /// In the coin state this returns the coin node; in noCoin, completed or any other state it
    /// falls back to the reward holder.
    /// </summary>
    public ContainerNode CoinsPositionNode
    {
        get
        {
            if (_valueState.IsInState(States.Coin))
            {
                return _coinNode;
            }
            return _rewardHolder;
        }
    }

    public MilestoneCheckpointUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// Makes the value text visible again after a HideCoins call, but leaves the state unchanged,
    /// so a state method must also be called.
    /// </summary>
    public void SetCoinsAmount(string coinsAmount)
    {
        _value.Visible = true;
        // The null-forgiving operator assumes the text node always has a line renderer.
        _value.TextLineRenderer!.Text = coinsAmount;
    }

    public void SetCoinRegularState()
    {
        ValueState_Coin();
    }
    
    public void SetNoCoinsState()
    {
        ValueState_NoCoin();
    }

    /// <summary>
    /// Hides the text and also moves to noCoin, so CoinsPositionNode then returns the reward
    /// holder.
    /// </summary>
    public void HideCoins()
    {
        _value.Visible = false;
        ValueState_NoCoin();
    }

    public void SetCompletedState()
    {
        ValueState_Completed();
    }

    #region GenerationStates

    /// <summary>
    /// These state names match the event strings that the ValueState methods send.
    /// </summary>
    public static class States
    {
        public const string Coin = "coin";
        public const string NoCoin = "noCoin";
        public const string Completed = "completed";
    }

    public void ValueState_Coin()
    {
        _valueState.StateMachine.SendEvent("coin");
    }

    public void ValueState_NoCoin()
    {
        _valueState.StateMachine.SendEvent("noCoin");
    }

    public void ValueState_Completed()
    {
        _valueState.StateMachine.SendEvent("completed");
    }

    #endregion

    #region UIGeneration

    #region BindingsDeclaration

    protected BitmapTextNode _value;
    protected BoundsLayoutElementNode _coinNode;
    protected ContainerNode _coinCenterPosition;
    protected ContainerNode _rewardCenterPosition;
    protected ControlNode _valueState;
    protected LinearLayoutGroupNode _rewardHolder;

    #endregion

    protected override void InitializeComponents()
    {
        // _valueState is bound first because every other binding here is searched beneath it.
        _valueState = _sceneObject.FindById<ControlNode>("valueState");
        _rewardHolder = _valueState.FindById<LinearLayoutGroupNode>("rewardHolder");
        _value = _valueState.FindById<BitmapTextNode>("value");
        _coinNode = _valueState.FindById<BoundsLayoutElementNode>("coinNode");
        _rewardCenterPosition = _valueState.FindById<ContainerNode>("rewardCenterPosition");
        // Looked up under _coinNode, so _coinNode must be bound before this line.
        _coinCenterPosition = _coinNode.FindById<ContainerNode>("coinCenterPosition");
        base.InitializeComponents();
    }

    #endregion
}
