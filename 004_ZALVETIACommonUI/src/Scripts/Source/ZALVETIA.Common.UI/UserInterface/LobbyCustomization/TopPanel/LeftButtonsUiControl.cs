/*
 * Runs the top panel's left buttons: a tiers button whose badge shows the player's tier, and a
 * home button with landscape and portrait layouts. Both buttons sit under one state node that
 * switches between the tiers, homeLandscape and homePortrait layouts. The tier badge is set either
 * from a TrsStatusType through SetTierState or directly through the TierStates_* methods. Nodes
 * are resolved by id in InitializeComponents, and clicks are forwarded from the button nodes.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    [SceneResource("LobbyCustomization/Top/leftButtons.object")]
    public class LeftButtonsUiControl:UiControl
    {
        /// <summary>
        /// Tier names use snake case for the two compound tiers, such as royal_diamond, which the
        /// state machines must match exactly.
        /// </summary>
        public static class States
        {
            public const string Tiers = "tiers";
            public const string HomeLandscape = "homeLandscape";
            public const string HomePortrait = "homePortrait";
            
            public const string Up = "up";
            
            public const string Diamond = "diamond";
            public const string Silver = "silver";
            public const string Gold = "gold";
            public const string Platinum = "platinum";
            public const string Bronze = "bronze";
            public const string RoyalDiamond = "royal_diamond";
            public const string BlackDiamond = "black_diamond";
        }
        
        /// <summary>
        /// Both events forward subscriptions straight to the button nodes' Clicked events; this
        /// control keeps no copy of the handlers.
        /// </summary>
        public event Action TiersBtnClick
        {
            add => _tiersBtn.Clicked += value;
            remove => _tiersBtn.Clicked -= value;
        }
        
        public event Action HomeBtnClick
        {
            add => _homeBtn.Clicked += value;
            remove => _homeBtn.Clicked -= value;
        }

        public LeftButtonsUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Converts the status with TrsStatusToStateConverter and posts the resulting string to the
        /// tier state node. The result works only if the string names a state that node has.
        /// </summary>
        public void SetTierState(TrsStatusType tierState)
        {
            var state = TrsStatusToStateConverter.ToStateString(tierState);
            _tierStates.PostStateMachineEvent(state);
        }

        #region States methods
        public void LeftBtnStates_Tiers() { _leftBtnStates.StateMachine.SendEvent("tiers"); }
        public void LeftBtnStates_HomeLandscape() { _leftBtnStates.StateMachine.SendEvent("homeLandscape"); }
        public void LeftBtnStates_HomePortrait() { _leftBtnStates.StateMachine.SendEvent("homePortrait"); }
        
        public void TiersBtn_Up() { _tiersBtn.StateMachine.SendEvent("up"); }
        
        /// <summary>
        /// Direct tier setters send their events with SendEvent, while SetTierState uses
        /// PostStateMachineEvent on the same node.
        /// </summary>
        public void TierStates_Diamond() { _tierStates.StateMachine.SendEvent("diamond"); }
        public void TierStates_Silver() { _tierStates.StateMachine.SendEvent("silver"); }
        public void TierStates_Gold() { _tierStates.StateMachine.SendEvent("gold"); }
        public void TierStates_Platinum() { _tierStates.StateMachine.SendEvent("platinum"); }
        public void TierStates_Bronze() { _tierStates.StateMachine.SendEvent("bronze"); }
        public void TierStates_RoyalDiamond() { _tierStates.StateMachine.SendEvent("royal_diamond"); }
        public void TierStates_BlackDiamond() { _tierStates.StateMachine.SendEvent("black_diamond"); }
        
        public void HomeBtn_Up() { _homeBtn.StateMachine.SendEvent("up"); }

        protected ControlNode _leftBtnStates;
        protected ButtonNode _tiersBtn;
        protected ButtonNode _homeBtn;
        protected ControlNode _tierStates;

        /// <summary>
        /// tierStates is searched inside the tiers button, so the button must be resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _leftBtnStates = _sceneObject.FindById<ControlNode>("leftBtnStates");
            _tiersBtn = _leftBtnStates.FindById<ButtonNode>("tiersBtn");
            _homeBtn = _leftBtnStates.FindById<ButtonNode>("homeBtn");
            _tierStates = _tiersBtn.FindById<ControlNode>("tierStates");
            base.InitializeComponents();
        }
        #endregion        
    }
}
