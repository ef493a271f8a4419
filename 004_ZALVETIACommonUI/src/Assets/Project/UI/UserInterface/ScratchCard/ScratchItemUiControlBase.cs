/*
 * Base for the reward shown under a scratch cell, which displays either coins or a multiplier.
 * Each Set*Reward call first switches RewardIconStates to the matching icon state and then writes
 * the amount. The coins path also selects a small, medium or big coin visual from the reward size.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using ZALVETIA.Common.UI.UserInterface.ScratchCard.Enums;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [NotUniquePerMoment(18)]
    public abstract class ScratchItemUiControlBase : UiControl
    {
        protected abstract MultilineBitmapTextNode RewardAmountCoins { get; }
        protected abstract BitmapTextNode RewardAmountMultipliers { get; }
        protected abstract ControlNode RewardIconStates { get; }
        protected abstract ControlNode Coins { get; }
        
        protected abstract string CoinsState { get; }
        protected abstract string MultipliersState { get; }
        protected abstract string SmallState { get; }
        protected abstract string MediumState { get; }
        protected abstract string BigState { get; }
        
        protected ScratchItemUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        private void SetCoins(long value)
        {
            // Coins are written as shortened text through ToShortenedString(3, 1), while
            // multipliers are assigned as a number.
            RewardAmountCoins.TextRenderer.Text = value.ToShortenedString(3, 1);
        }

        private void SetMultipliers(long value)
        {
            // Number takes an int, so the long value is cast before assignment.
            RewardAmountMultipliers.TextRenderer.Number = (int)value;
        }
        public void SetCoinsReward(ScratchItemRewardSize rewardSize, long reward)
        {
            // The icon state is switched before the size and the amount are set. The multiplier
            // path follows the same order.
            RewardIconStates.StateMachine.SendEvent(CoinsState);
            SetCoinsRewardSize(rewardSize);
            SetCoins(reward);
        }

        public void SetMultiplierReward(long reward)
        {
            RewardIconStates.StateMachine.SendEvent(MultipliersState);
            SetMultipliers(reward);
        }
        
        private void SetCoinsRewardSize(ScratchItemRewardSize rewardSize)
        {
            // A size other than Small, Middle or Big sends no event, so the coin visual keeps its
            // previous state.
            switch (rewardSize)
            {
                case ScratchItemRewardSize.Small:
                    Coins.StateMachine.SendEvent(SmallState);
                    break;
                case ScratchItemRewardSize.Middle:
                    Coins.StateMachine.SendEvent(MediumState);
                    break;
                case ScratchItemRewardSize.Big:
                    Coins.StateMachine.SendEvent(BigState);
                    break;
            }
        }
    }
}
