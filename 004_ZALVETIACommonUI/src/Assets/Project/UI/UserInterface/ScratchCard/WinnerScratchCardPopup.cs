/*
 * Concrete scratch-card play popup bound to its scene resource. It finds each animated node by id
 * and passes those nodes, together with fixed state names, to ScratchCardPopupBase, which runs the
 * hint, pick-count and jackpot logic. Coin items are laid out in the titans-side holder and
 * multiplier items in the gods-side holder. Each remaining public method sends one fixed event to
 * one node's state machine. This gives callers direct control over glow color, card background,
 * alignment and other states the base class does not drive.
 */
using ZALVETIA.Common.UI.UserInterface.ScratchCard.Enums;
using Monosyne.Core;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ScratchCard
{
    [DynamicSceneResource("ScratchCard/ScratchCardPopup/scene.object")]
    public class WinnerScratchCardPopup : ScratchCardPopupBase
    {
        /// <summary>
        /// Each constant equals an event literal written inline below. Renaming a scene state means
        /// updating the constant and every matching literal.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Violet = "violet";
            public const string Orange = "orange";
            public const string Yellow = "yellow";
            public const string Default = "default";
            public const string Dynamic = "dynamic";
            public const string ShowCoinsCommunications = "showCoinsCommunications";
            public const string HideCoinsCommunications = "hideCoinsCommunications";
            public const string ShowMultiplierCommunications = "showMultiplierCommunications";
            public const string HideMultiplierCommunications = "hideMultiplierCommunications";
            public const string ManyPicks = "manyPicks";
            public const string OnePick = "onePick";
            public const string JackpotShow = "jackpotShow";
        }

        protected ControlNode _popupAnim;
        protected ControlNode _colorGlow;
        protected ControlNode _cardBgStates;
        protected BitmapTextNode _cardNumber;
        protected BitmapTextNode _titleRewardText;
        protected ControlNode _scratchCommunications;
        protected ControlNode _jackpotAnim;
        protected ContainerNode _placeholder;
        protected ControlNode _squaresTxtStates;
        /// <summary>
        /// These two nodes contain the pick-count text nodes. They are switched only through the
        /// public *_ManyPicks and *_OnePick methods, not by the base class's SetPickAmount.
        /// </summary>
        protected ControlNode _rewardAlignment;
        protected ControlNode _multiplierAlignment;
        /// <summary>
        /// Both side containers hold a child with the same id, "ScratchFieldHolder", so each holder
        /// must be looked up inside its own side.
        /// </summary>
        protected ContainerNode _godsSide;
        protected ContainerNode _titansSide;
        protected BitmapTextNode _pickAmountCoins;
        protected BitmapTextNode _pickAmountMultiplier;
        protected LayoutGroupNode _godsSideScratchFieldHolder;
        protected LayoutGroupNode _titansSideScratchFieldHolder;

        protected override ControlNode PopupAnim => _popupAnim;
        protected override BitmapTextNode TitleRewardText => _titleRewardText;
        protected override ControlNode ScratchCommunications => _scratchCommunications;
        protected override BitmapTextNode PickAmountCoins => _pickAmountCoins;
        protected override BitmapTextNode PickAmountMultiplier => _pickAmountMultiplier;
        protected override ControlNode JackpotAnim => _jackpotAnim;
        protected override ControlNode SquaresTxtStates => _squaresTxtStates;
        protected override BitmapTextNode CardNumber => _cardNumber;
        /// <summary>
        /// These are the event names the base class sends, and it also checks them with IsInState.
        /// They must match the states defined in the scene.
        /// </summary>
        protected override  string ShowCoinsCommunicationsState => "showCoinsCommunications";
        protected override string ShowMultiplierCommunicationsState => "showMultiplierCommunications";
        protected override string HideCoinsCommunicationsState => "hideCoinsCommunications";
        protected override string HideMultiplierCommunicationState => "hideMultiplierCommunications";
        protected override string JackpotShowState => "jackpotShow";
        protected override string HideState => "hide";
        protected override string ManyPicksState => "manyPicks";
        protected override string OnePickState => "onePick";

        /// <summary>
        /// Coins go to the titans side and multipliers to the gods side. Swapping these two
        /// overrides moves the two item sets between sides.
        /// </summary>
        public override LayoutGroupNode CoinItemsHolder => _titansSideScratchFieldHolder;
        public override LayoutGroupNode MultiplierItemsHolder => _godsSideScratchFieldHolder;
        public override ContainerNode BackgroundPlaceHolder => _placeholder;

        public WinnerScratchCardPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Has the same effect as CardBgStates_Dynamic.
        /// </summary>
        public void SetDynamicBackgroundState()
        {
            CardBgStates_Dynamic();
        }
        
        public void PopupAnim_Show()
        {
            _popupAnim.StateMachine.SendEvent("show");
        }

        public void PopupAnim_Hide()
        {
            _popupAnim.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// ColorGlow is driven only through these three wrappers. Nothing in the base class touches
        /// it.
        /// </summary>
        public void ColorGlow_Violet()
        {
            _colorGlow.StateMachine.SendEvent("violet");
        }

        public void ColorGlow_Orange()
        {
            _colorGlow.StateMachine.SendEvent("orange");
        }

        public void ColorGlow_Yellow()
        {
            _colorGlow.StateMachine.SendEvent("yellow");
        }

        public void CardBgStates_Default()
        {
            // The "default" events for card background, communications and jackpot have no
            // counterpart in the base class; only these wrappers send them.
            _cardBgStates.StateMachine.SendEvent("default");
        }

        public void CardBgStates_Dynamic()
        {
            _cardBgStates.StateMachine.SendEvent("dynamic");
        }

        public void ScratchCommunications_Default()
        {
            _scratchCommunications.StateMachine.SendEvent("default");
        }

        public void ScratchCommunications_ShowCoinsCommunications()
        {
            _scratchCommunications.StateMachine.SendEvent("showCoinsCommunications");
        }

        public void ScratchCommunications_HideCoinsCommunications()
        {
            _scratchCommunications.StateMachine.SendEvent("hideCoinsCommunications");
        }

        public void ScratchCommunications_ShowMultiplierCommunications()
        {
            _scratchCommunications.StateMachine.SendEvent("showMultiplierCommunications");
        }

        public void ScratchCommunications_HideMultiplierCommunications()
        {
            _scratchCommunications.StateMachine.SendEvent("hideMultiplierCommunications");
        }

        /// <summary>
        /// Sends the same events that the base class sends through ManyPicksState and OnePickState
        /// in SetPickAmount.
        /// </summary>
        public void SquaresTxtStates_ManyPicks()
        {
            _squaresTxtStates.StateMachine.SendEvent("manyPicks");
        }

        public void SquaresTxtStates_OnePick()
        {
            _squaresTxtStates.StateMachine.SendEvent("onePick");
        }

        /// <summary>
        /// The alignment nodes have their own manyPicks and onePick states, separate from
        /// SquaresTxtStates. Callers must switch them alongside the pick label.
        /// </summary>
        public void RewardAlignment_ManyPicks()
        {
            _rewardAlignment.StateMachine.SendEvent("manyPicks");
        }

        public void RewardAlignment_OnePick()
        {
            _rewardAlignment.StateMachine.SendEvent("onePick");
        }

        public void MultiplierAlignment_ManyPicks()
        {
            _multiplierAlignment.StateMachine.SendEvent("manyPicks");
        }

        public void MultiplierAlignment_OnePick()
        {
            _multiplierAlignment.StateMachine.SendEvent("onePick");
        }

        public void JackpotAnim_Default()
        {
            _jackpotAnim.StateMachine.SendEvent("default");
        }

        public void JackpotAnim_JackpotShow()
        {
            // This is the same event the base class sends in ShowJackpotAnimation through
            // JackpotShowState.
            _jackpotAnim.StateMachine.SendEvent("jackpotShow");
        }


        protected override void InitializeComponents()
        {
            // Lookups are ordered parent first: popupAnim from the scene object, then its
            // children, then nodes inside cardBgStates, scratchCommunications, the alignment nodes
            // and the side containers. Moving a line above the one that assigns its parent would
            // call FindById on a field that has not been assigned yet.
            _popupAnim = _sceneObject.FindById<ControlNode>("popupAnim");
            _colorGlow = _popupAnim.FindById<ControlNode>("colorGlow");
            _cardBgStates = _popupAnim.FindById<ControlNode>("cardBgStates");
            _cardNumber = _popupAnim.FindById<BitmapTextNode>("cardNumber");
            _titleRewardText = _popupAnim.FindById<BitmapTextNode>("titleRewardText");
            _scratchCommunications = _popupAnim.FindById<ControlNode>("scratchCommunications");
            _jackpotAnim = _popupAnim.FindById<ControlNode>("jackpotAnim");
            _placeholder = _cardBgStates.FindById<ContainerNode>("placeholder");
            _squaresTxtStates = _scratchCommunications.FindById<ControlNode>("squaresTxtStates");
            _rewardAlignment = _scratchCommunications.FindById<ControlNode>("rewardAlignment");
            _multiplierAlignment = _scratchCommunications.FindById<ControlNode>("multiplierAlignment");
            _godsSide = _scratchCommunications.FindById<ContainerNode>("godsSide");
            _titansSide = _scratchCommunications.FindById<ContainerNode>("titansSide");
            _pickAmountCoins = _rewardAlignment.FindById<BitmapTextNode>("pickAmountCoins");
            _pickAmountMultiplier = _multiplierAlignment.FindById<BitmapTextNode>("pickAmountMultiplier");
            _godsSideScratchFieldHolder = _godsSide.FindById<LayoutGroupNode>("ScratchFieldHolder");
            _titansSideScratchFieldHolder = _titansSide.FindById<LayoutGroupNode>("ScratchFieldHolder");
            // Runs after every field is set. The overrides above return these fields, so any base
            // initialization that reads them finds them assigned.
            base.InitializeComponents();
        }
    }
}
