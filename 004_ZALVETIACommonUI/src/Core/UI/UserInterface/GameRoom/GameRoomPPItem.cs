/*
 * Controls one store item on the payment page. InitializeComponents finds a tree of nodes rooted
 * at itemStates. OnInitialize wires both the arrow button and the close-more button to one toggle.
 * The toggle reads the current itemStates state to choose between the expanded "moreIntro" view
 * and the collapsed "intro" view, and drives the reward and arrow state machines to match. The
 * write-only Cost and TokenNumber properties format numbers into the price and token text, while
 * the remaining public methods send single named events to their nodes.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
    [NotUniquePerMoment(4)]
    [SceneResource("GameRoom/PaymentPage/storeItem.object")]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Generated file")]
    [SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    public class GameRoomPPItem : LayoutElementUiControl
    {

        #region States

        /// <summary>
        /// The switching methods send literal strings equal to these values rather than referring
        /// to the constants.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string MoreIntro = "moreIntro";
            public const string Default = "default";
            public const string Out = "out";
            public const string In = "in";
            public const string ArrowBtn = "arrowBtn";
            public const string CloseBtn = "closeBtn";
            public const string Up = "up";
            public const string Off = "off";
            public const string On = "on";
            public const string Down = "down";
            public const string Dis = "dis";
            public const string Small = "small";
            public const string Big = "big";
        }
        #endregion

        #region Fields

        protected ControlNode _itemStates;
        protected ControlNode _rewardStates;
        protected ControlNode _benefitsArrow;
        protected RasterizerNode _moreRewards;
        protected ControlNode _scrollBarStates;
        protected ButtonNode _buyBtn;
        protected MultilineBitmapTextNode _topCoins;
        protected ControlNode _tokenStates;
        protected LinearLayoutGroupNode _rewardsHolder;
        protected ButtonNode _arrowBtn;
        protected ButtonNode _closeMoreBtn;
        protected LinearLayoutGroupNode _moreRewrdsContainer;
        protected ContainerNode _scrollBarVertical;
        protected MultilineBitmapTextNode _valueTxt;
        protected ControlNode _particlesState;
        protected ControlNode _scrollBtnStates;
        protected ColorCorrectionNode _scrollBarContainer;
        protected NinePatchScrollBarNode _scrollBar;

        #endregion

        #region Properties
        public LinearLayoutGroupNode RewardsHolder
        {
            get { return _rewardsHolder; }
        }
        
        public LinearLayoutGroupNode MoreRewardsContainer
        {
            get { return _moreRewrdsContainer; }
        }

        public ButtonNode MoreDetailsArrow
        {
            get { return _arrowBtn; }
        }
        
        public ButtonNode CloseMoreBtn
        {
            get { return _closeMoreBtn; }
        }
        
        public ButtonNode BuyBtn
        {
            get { return _buyBtn; }
        }

        /// <summary>
        /// True only when the first active state of itemStates has id "moreIntro". If any link in
        /// the chain is null or there is no active state, the result is null, which does not equal
        /// "moreIntro", so the item is treated as collapsed.
        /// </summary>
        private bool IsArrowClicked
        {
            get { return _itemStates?.StateMachine?.GetActiveStates()?.FirstOrDefault()?.Id == "moreIntro"; }
        }

        /// <summary>
        /// From "moreIntro" a click collapses the item (intro, arrowBtn, in); from any other state,
        /// including "empty" or "default", it expands the item (moreIntro, out, closeBtn).
        /// </summary>
        private void ArrowClicked()
        {
            if (IsArrowClicked)
            {
                ItemStates_Intro();
                BenefitsArrow_ArrowBtn();
                RewardStates_In();
            }
            else
            {
                ItemStates_MoreIntro();
                RewardStates_Out();
                BenefitsArrow_CloseBtn();
            }
        }

        /// <summary>
        /// Write-only: the value is formatted straight into the buy button's text and not stored,
        /// so it cannot be read back.
        /// </summary>
        public double Cost
        {
            set
            {
                _valueTxt.TextRenderer.Text = value.ToCommaSeparatedStringWithFractional();
            }
        }
        
        /// <summary>
        /// Write-only like Cost, but it fills the topCoins text instead.
        /// </summary>
        public double TokenNumber
        {
            set
            {
                _topCoins.TextRenderer.Text = value.ToCommaSeparatedStringWithFractional();
            }
        }
        #endregion

        #region Ctor

        public GameRoomPPItem(BoundsLayoutElementNode node) : base(node)
        {
        }

        #endregion

        #region SceneObject
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Both buttons share one handler, so the direction of a click depends only on the
            // current itemStates state, not on which button was pressed.
            _arrowBtn.Clicked += ArrowClicked;
            _closeMoreBtn.Clicked += ArrowClicked;
        }

        #endregion

        #region State switching

        /// <summary>
        /// Every method in this region sends one event synchronously without waiting for the
        /// transition.
        /// </summary>
        public void ItemStates_Empty()
        {
            _itemStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates_Intro()
        {
            _itemStates.StateMachine.SendEvent("intro");
        }

        public void ItemStates_MoreIntro()
        {
            _itemStates.StateMachine.SendEvent("moreIntro");
        }

        public void RewardStates_Default()
        {
            _rewardStates.StateMachine.SendEvent("default");
        }

        public void RewardStates_Out()
        {
            _rewardStates.StateMachine.SendEvent("out");
        }

        public void RewardStates_In()
        {
            _rewardStates.StateMachine.SendEvent("in");
        }

        public void BenefitsArrow_ArrowBtn()
        {
            _benefitsArrow.StateMachine.SendEvent("arrowBtn");
        }

        public void BenefitsArrow_CloseBtn()
        {
            _benefitsArrow.StateMachine.SendEvent("closeBtn");
        }

        public void ArrowBtn_Up()
        {
            _arrowBtn.StateMachine.SendEvent("up");
        }

        public void CloseMoreBtn_Up()
        {
            _closeMoreBtn.StateMachine.SendEvent("up");
        }

        public void ScrollBarStates_Off()
        {
            _scrollBarStates.StateMachine.SendEvent("off");
        }

        public void ScrollBarStates_On()
        {
            _scrollBarStates.StateMachine.SendEvent("on");
        }

        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent("up");
        }

        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent("down");
        }

        public void BuyBtn_Up()
        {
            _buyBtn.StateMachine.SendEvent("up");
        }

        public void BuyBtn_Dis()
        {
            _buyBtn.StateMachine.SendEvent("dis");
        }

        public void TokenStates_Small()
        {
            _tokenStates.StateMachine.SendEvent("small");
        }

        public void TokenStates_Big()
        {
            _tokenStates.StateMachine.SendEvent("big");
        }

        #endregion
        
        #region Node discovery

        /// <summary>
        /// Lookups form a chain in which each parent must be assigned before its children are
        /// searched: itemStates, then scrollBarStates, ScrollBarVertical, scrollBtnStates,
        /// ScrollBarContainer and finally ScrollBar. Reordering these lines would search under a
        /// null parent.
        /// </summary>
        protected override void InitializeComponents()
        {
            _itemStates = _sceneObject.FindById<ControlNode>("itemStates");
            _rewardStates = _itemStates.FindById<ControlNode>("rewardStates");
            _benefitsArrow = _itemStates.FindById<ControlNode>("benefitsArrow");
            _moreRewards = _itemStates.FindById<RasterizerNode>("moreRewards");
            _scrollBarStates = _itemStates.FindById<ControlNode>("scrollBarStates");
            _buyBtn = _itemStates.FindById<ButtonNode>("buyBtn");
            _topCoins = _itemStates.FindById<MultilineBitmapTextNode>("topCoins");
            _tokenStates = _itemStates.FindById<ControlNode>("tokenStates");
            _rewardsHolder = _rewardStates.FindById<LinearLayoutGroupNode>("rewardsHolder");
            _arrowBtn = _benefitsArrow.FindById<ButtonNode>("arrowBtn");
            _closeMoreBtn = _benefitsArrow.FindById<ButtonNode>("closeMoreBtn");
            // The id string must match the scene node's id exactly as spelled, even though the
            // public property is named MoreRewardsContainer.
            _moreRewrdsContainer = _moreRewards.FindById<LinearLayoutGroupNode>("moreRewrdsContainer");
            _scrollBarVertical = _scrollBarStates.FindById<ContainerNode>("ScrollBarVertical");
            _valueTxt = _buyBtn.FindById<MultilineBitmapTextNode>("valueTxt");
            _particlesState = _tokenStates.FindById<ControlNode>("particlesState");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");
            base.InitializeComponents();
        }

        #endregion
    }
}
