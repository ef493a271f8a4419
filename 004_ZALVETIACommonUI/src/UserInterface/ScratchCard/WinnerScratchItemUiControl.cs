/*
 * Binds one reward item of the scratch-card popup to its scene nodes and passes them, with the
 * icon and coin-size event names, to ScratchItemUiControlBase. rewardIconStates takes coins,
 * multipliers and jackpotMultiplier events. Coin amounts sit in a multiline text under the Coins
 * node, and multiplier amounts sit in texts under the Multipliers container.
 * SetJackpotMultiplierReward uses the jackpotMultiplier state, which none of the state-name
 * overrides return.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.Model;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [NotUniquePerMoment(18)]
    [DynamicSceneResource("ScratchCard/ScratchCardPopup/rewardItem.object")]
    public class WinnerScratchItemUiControl : ScratchItemUiControlBase
    {
        #region Fields

        protected ControlNode _rewardIconStates;
        protected ControlNode _coins;
        protected ContainerNode _multipliers;
        protected MultilineBitmapTextNode _rewardAmountCoins;
        protected BitmapTextNode _rewardAmountMultipliers;
        protected BitmapTextNode _jackpotAmountMultipliers;

        #endregion

        protected override MultilineBitmapTextNode RewardAmountCoins => _rewardAmountCoins;

        protected override BitmapTextNode RewardAmountMultipliers => _rewardAmountMultipliers;

        protected override ControlNode RewardIconStates => _rewardIconStates;

        protected override ControlNode Coins => _coins;

        protected override string CoinsState => States.Coins;

        protected override string MultipliersState => States.Multipliers;

        protected override string SmallState => States.Small;

        protected override string MediumState => States.Medium;

        protected override string BigState => States.Big;

        public WinnerScratchItemUiControl(AbstractNode rootNode) 
            : base(rootNode)
        {
        }

        #region Methods

        public void SetJackpotMultiplierReward(long value)
        {
            // The icon state is switched before the number is written. The long is cast to int, so
            // only values within int range show as given.
            RewardIconStates_JackpotMultiplier();
            _jackpotAmountMultipliers.TextRenderer.Number = (int)value;
        }

        /// <summary>
        /// Each helper sends one fixed event to one node. Callers choose the coin size with
        /// Coins_Small, Coins_Medium or Coins_Big.
        /// </summary>
        public void RewardIconStates_Coins() { _rewardIconStates.StateMachine.SendEvent(States.Coins); }
        public void RewardIconStates_Multipliers() { _rewardIconStates.StateMachine.SendEvent(States.Multipliers); }
        public void RewardIconStates_JackpotMultiplier() { _rewardIconStates.StateMachine.SendEvent(States.JackpotMultiplier); }
        public void Coins_Small() { _coins.StateMachine.SendEvent(States.Small); }
        public void Coins_Medium() { _coins.StateMachine.SendEvent(States.Medium); }
        public void Coins_Big() { _coins.StateMachine.SendEvent(States.Big); }

        #endregion

        #region Nested types

        public static class States
        {
            public const string Coins = "coins";
            public const string Multipliers = "multipliers";
            public const string JackpotMultiplier = "jackpotMultiplier";
            public const string Small = "small";
            public const string Medium = "medium";
            public const string Big = "big";
        }

        #endregion
        /// <summary>
        /// Lookups run top-down: Coins and Multipliers under rewardIconStates, then the three texts
        /// under those. The base initializer runs last, after every overridden property has a node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _rewardIconStates = _sceneObject.FindById<ControlNode>("rewardIconStates");
            _coins = _rewardIconStates.FindById<ControlNode>("Coins");
            _multipliers = _rewardIconStates.FindById<ContainerNode>("Multipliers");
            _rewardAmountCoins = _coins.FindById<MultilineBitmapTextNode>("rewardAmountCoins");
            _rewardAmountMultipliers = _multipliers.FindById<BitmapTextNode>("rewardAmountMultipliers");
            _jackpotAmountMultipliers = _multipliers.FindById<BitmapTextNode>("jackpotAmountMultipliers");
            base.InitializeComponents();
        }
    }
}
