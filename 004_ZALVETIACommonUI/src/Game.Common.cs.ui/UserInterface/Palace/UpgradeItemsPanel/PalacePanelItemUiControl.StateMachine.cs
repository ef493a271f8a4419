/*
 * Wraps each child node's state machine in one method per event, named node_event, so callers
 * switch a node's state with a single call. Each method sends its event directly and returns
 * nothing to await, unlike the task-returning Post calls in the Animations part. The event names
 * come from the States constants. The nodes are the fields found in InitializeComponents, so none
 * of these methods can run before that lookup.
 */
using Monosyne.Ext;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalacePanelItemUiControl
    {
        public void BarItem_Default()
        {
            _barItem.StateMachine.SendEvent(States.Default);
        }
        public void BarItem_Show()
        {
            _barItem.StateMachine.SendEvent(States.Show);
        }
        public void BarItem_Hide()
        {
            _barItem.StateMachine.SendEvent(States.Hide);
        }
        public void WalkthroughGlowStates_Hide()
        {
            _walkthroughGlowStates.StateMachine.SendEvent(States.Hide);
        }
        public void WalkthroughGlowStates_Show()
        {
            _walkthroughGlowStates.StateMachine.SendEvent(States.Show);
        }
        /// <summary>
        /// The four reward events choose whether leaves, masks, both or neither are visible.
        /// SetReward and HideMasks pick among them from the amounts.
        /// </summary>
        public void Reward_Leaves()
        {
            _reward.StateMachine.SendEvent(States.Leaves);
        }
        public void Reward_Masks()
        {
            _reward.StateMachine.SendEvent(States.Masks);
        }
        public void Reward_LeavesAndMasks()
        {
            _reward.StateMachine.SendEvent(States.LeavesAndMasks);
        }
        public void Reward_TurnOff()
        {
            _reward.StateMachine.SendEvent(States.TurnOff);
        }
        public void WalkthroughFx_Default()
        {
            _walkthroughFx.StateMachine.SendEvent(States.Default);
        }
        public void WalkthroughFx_Show()
        {
            _walkthroughFx.StateMachine.SendEvent(States.Show);
        }
        public void LeavesIcon_Default()
        {
            _leavesIcon.StateMachine.SendEvent(States.Default);
        }
        public void LeavesIcon_Income()
        {
            _leavesIcon.StateMachine.SendEvent(States.Income);
        }
        /// <summary>
        /// Normal and Progress are the two leaves-amount states that RemoveDoubleLeavesEffect and
        /// SetDoubleLeavesEffect switch between.
        /// </summary>
        public void LeavesAmount_Normal()
        {
            _leavesAmount.StateMachine.SendEvent(States.Normal);
        }
        public void LeavesAmount_Progress()
        {
            _leavesAmount.StateMachine.SendEvent(States.Progress);
        }
        public void WalkthroughExplosionStates_Hide()
        {
            _walkthroughExplosionStates.StateMachine.SendEvent(States.Hide);
        }
        public void WalkthroughExplosionStates_Show()
        {
            _walkthroughExplosionStates.StateMachine.SendEvent(States.Show);
        }
        public void StarButton_Up()
        {
            _starButton.StateMachine.SendEvent(States.Up);
        }
        public void StarButton_Disable()
        {
            _starButton.StateMachine.SendEvent(States.Disable);
        }
        public void StarButton_Pressed()
        {
            _starButton.StateMachine.SendEvent(States.Pressed);
        }
        /// <summary>
        /// SetPrice chooses Default, Rooftop and Free for the Coins, Money and Unknown currency
        /// types.
        /// </summary>
        public void ButtonControl_Default()
        {
            _buttonControl.StateMachine.SendEvent(States.Default);
        }
        public void ButtonControl_Free()
        {
            _buttonControl.StateMachine.SendEvent(States.Free);
        }
        public void ButtonControl_Rooftop()
        {
            _buttonControl.StateMachine.SendEvent(States.Rooftop);
        }
        /// <summary>
        /// SetButtonStyle sends Bonus or Design according to the chapter type.
        /// </summary>
        public void ItemBtnStates_Bonus()
        {
            _itemBtnStates.StateMachine.SendEvent(States.Bonus);
        }
        public void ItemBtnStates_Design()
        {
            _itemBtnStates.StateMachine.SendEvent(States.Design);
        }
    }
}
