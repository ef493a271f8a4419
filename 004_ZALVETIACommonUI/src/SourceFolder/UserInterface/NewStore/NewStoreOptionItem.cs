/*
 * Controls one store offer card loaded from a scene object. InitializeComponents resolves every
 * named node into a field, and OnInitialize, which needs those fields, wires button clicks to the
 * BuyClick and ShowRewardsClick events and fills the coin-pile table. Callers then write prices,
 * coin amounts and labels, place web image nodes into holders, and pick visual variants by sending
 * named events to the nodes' state machines through the many one-line helpers. Visual state lives
 * in those state machines rather than in fields; the class reads it back with IsInState to decide
 * whether to open or close the extra-rewards panel and to avoid resending events. Regular and
 * personal-offer layouts share the item state machine but use separate arrow, coin and free-spins
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using static ZALVETIA.Common.UI.UserInterface.NewStore.NewStoreOptionItem.States;

namespace ZALVETIA.Common.UI.UserInterface.NewStore {
    /// <summary>
    /// The scene resource path names the object whose nodes InitializeComponents looks up; every
    /// node id used below must exist in it under the parent it is searched from.
    /// </summary>
    [NotUniquePerMoment(10)]
    [SceneResource("NewStore/MainScene/storeItem.object")]
    public class NewStoreOptionItem : LayoutElementUiControl {
        /// <summary>
        /// Node references, all assigned in InitializeComponents. Fields whose names join several
        /// ids, such as _coinsStatesfreeSpinsStates, point at nodes whose own id repeats elsewhere
        /// in the tree, so the name records the parent path used to find them.
        /// </summary>
        protected ControlNode _itemStates;
        protected ControlNode _bacgroundTransition;
        protected ControlNode _benefitStates;
        protected ControlNode _storeItemUpperStates;
        protected MultilineBitmapTextNode _topCoins;
        protected ControlNode _boostSmall;
        protected ControlNode _benefitsArrow;
        protected ControlNode _leftLabelStates;
        protected ControlNode _rightLabelStates;
        protected ContainerNode _mainRewards;
        protected ControlNode _coinsStatesPersonal;
        protected ControlNode _storeCouponRightStates;
        protected ControlNode _storeCouponMiddleStates;
        protected ControlNode _moreBenefitsRibbonStates;
        protected ControlNode _benefitsArrowPersonal;
        protected RasterizerNode _moreRewards;
        protected ContainerNode _scrollBarVertical;
        protected ControlNode _buttonType;
        protected ControlNode _lockButton;
        protected ContainerNode _timerHolderButton;
        protected ControlNode _topStickTransition;
        protected ControlNode _boostPromo;
        protected ControlNode _boostLightning;
        protected ControlNode _badges;
        protected ControlNode _personalBacground;
        protected ControlNode _storeItemLowerStates;
        protected ControlNode _secondStoreItemLowerStates;
        protected LinearLayoutGroupNode _benefitsHolder;
        protected ContainerNode _storeItemUpperHolder;
        /// <summary>
        /// _x2 sits under boostSmall; _boostx2 further down is a second node with the same id "x2"
        /// under boost.
        /// </summary>
        protected SpriteNode _x2;
        protected ButtonNode _arrowBtn;
        protected ButtonNode _closeBtn;
        protected ContainerNode _leftLabelHolder;
        protected ControlNode _leftLableAnimStates;
        protected ContainerNode _vipLeftLabelHolder;
        protected ControlNode _lableTxt;
        protected ControlNode _coinsStates;
        protected ControlNode _rewardsType;
        protected ControlNode _boost;
        protected ControlNode _amountPersonal;
        protected ControlNode _freeSpinsStates;
        protected BitmapTextNode _discountTxt;
        protected ControlNode _middleLabelType;
        protected ControlNode _ticket;
        protected ContainerNode _moreBenefitsRibbonHolder;
        protected ButtonNode _arrowBtnPersonal;
        protected ButtonNode _closeBtnPersonal;
        protected LinearLayoutGroupNode _moreRewrdsContainer;
        protected ControlNode _scrollBtnStates;
        protected ButtonNode _byBtn;
        protected ButtonNode _freeBtn;
        protected ButtonNode _lockBtn;
        protected ControlNode _topStickStates;
        protected ControlNode _secondTopStickStates;
        protected ContainerNode _vfx_2;
        protected ContainerNode _personalBacgroundHolder;
        protected ContainerNode _storeItemLowerHolder;
        protected ContainerNode _secondStoreItemLowerHolder;
        /// <summary>
        /// Both texts sit under the right label text node and are written only by
        /// SetTotalMultiplier and SetOffCoinsPercentageAmount.
        /// </summary>
        protected MultilineBitmapTextNode _coinsAmount;
        protected MultilineBitmapTextNode _coinsOffAmount;
        protected ControlNode _amount;
        /// <summary>
        /// _was_coins and _cross_line form the crossed-out coin amount: SetDiscountCoins writes the
        /// text and RenderCoinsCrossLine sizes and places the line over it.
        /// </summary>
        protected BitmapTextNode _was_coins;
        protected NinePatchNode _cross_line;
        protected ControlNode _vipAmointStates;
        /// <summary>
        /// Free-spins node under coinsStates. A separate node with the same id lives under
        /// coinsStatesPersonal and is held in _freeSpinsStates; the non-personal free-spins methods
        /// use this one.
        /// </summary>
        protected ControlNode _coinsStatesfreeSpinsStates;
        protected ControlNode _eliteAmointStates;
        protected ControlNode _rewardStates;
        protected ControlNode _ribbonStates;
        protected SpriteNode _boostx2;
        protected BitmapTextNode _coinValuePersonal;
        protected BitmapTextNode _freeSpinsInfoTxt;
        protected ColorCorrectionNode _scrollBarContainer;
        protected ControlNode _buttonTextStates;
        protected ContainerNode _topStickHolder;
        protected ContainerNode _secondTopStickHolder;
        protected ControlNode _arrowBtnmoreBtnStates;
        protected ControlNode _arrowBtnPersonalmoreBtnStates;
        protected ControlNode _closeBtncloseBtnStates;
        protected ControlNode _closeBtnPersonalcloseBtnStates;
        /// <summary>
        /// Main coin figure: RenderCoins writes it, GetCoins parses it back, and
        /// GetScaleAndPositionForText measures trial text in it.
        /// </summary>
        protected BitmapTextNode _coinValue;
        protected BitmapTextNode _vipAmount;
        protected BitmapTextNode _freeSpinsStatesfreeSpinsInfoTxt;
        protected BitmapTextNode _eliteAmount;
        protected ContainerNode _rewardImageHolder;
        protected ContainerNode _mixedRewardsHolder;
        protected BitmapTextNode _ribbonText;
        protected ContainerNode _ribbonHolder;
        protected NinePatchScrollBarNode _scrollBar;
        /// <summary>
        /// _value carries the current price in both the one- and two-price layouts and for offers;
        /// _crossedValue holds the old price of the two-price layout.
        /// </summary>
        protected MultilineBitmapTextNode _value;
        protected MultilineBitmapTextNode _crossedValue;
        /// <summary>
        /// Strike line inside the buy button text, distinct from _cross_line over the coin amount;
        /// RenderPriceCrossLine sizes and places it.
        /// </summary>
        protected NinePatchNode _buttonTextStatescross_line;
        protected ControlNode _arrowBtnmoreBtnStatestransitionArrowButton;
        protected ControlNode _arrowBtnPersonalmoreBtnStatestransitionArrowButton;
        protected ContainerNode _closeBtncloseBtnStatescloseBtnHolder;
        protected ContainerNode _closeBtnPersonalcloseBtnStatescloseBtnHolder;
        protected ContainerNode _arrowBtnmoreBtnStatestransitionArrowButtonmoreBtnHolder;
        protected ContainerNode _arrowBtnPersonalmoreBtnStatestransitionArrowButtonmoreBtnHolder;
        protected ContainerNode _arrowBtnmoreBtnStatestransitionArrowButtonmoreBtnHolderSecond;
        protected ContainerNode _arrowBtnPersonalmoreBtnStatestransitionArrowButtonmoreBtnHolderSecond;

        /// <summary>
        /// Raised when either the buy button or the free button is clicked; subscribers cannot tell
        /// the two apart from the event.
        /// </summary>
        public event Action BuyClick;

        /// <summary>
        /// Raised by the arrow and close buttons of both the regular and the personal layout. The
        /// control does not open or close the panel on its own; a subscriber has to call
        /// ToggleMoreRewards or ToggleOfferMoreRewards.
        /// </summary>
        public event Action ShowRewardsClick;
        
        /// <summary>
        /// These properties hand out the node objects themselves, so callers can place content in
        /// the holders or read their layout.
        /// </summary>
        public LinearLayoutGroupNode BenefitsHolder => _benefitsHolder;

        public LinearLayoutGroupNode RewardsHolder => _moreRewrdsContainer;

        public RasterizerNode RewardsArea => _moreRewards;

        public ContainerNode LeftUpperBadgeHolder => _leftLabelHolder;

        public ContainerNode ScrollBarVertical => _scrollBarVertical;

        public ContainerNode TimerHolder => _timerHolderButton;

        public ContainerNode CloseBtnHolder => _closeBtncloseBtnStatescloseBtnHolder;

        public ContainerNode PersonalCloseBtnHolder => _closeBtnPersonalcloseBtnStatescloseBtnHolder;

        public ContainerNode MoreButtonUpHolder => _arrowBtnmoreBtnStatestransitionArrowButtonmoreBtnHolder;

        public ContainerNode PersonalMoreButtonUpHolder => _arrowBtnPersonalmoreBtnStatestransitionArrowButtonmoreBtnHolder;

        public ContainerNode LowerBackGroundHolder => _storeItemLowerHolder;

        public ContainerNode MoreBenefitsRibbonHolder => _moreBenefitsRibbonHolder;

        public ContainerNode TopStickHolder => _topStickHolder;

        public ContainerNode UpperBackGroundHolder => _storeItemUpperHolder;

        public ContainerNode PersonalOfferMainBackgroundHolder => _personalBacgroundHolder;

        public NinePatchScrollBarNode ScrollBar => _scrollBar;

        private const int SizeOffset = 5;

        /// <summary>
        /// True only while the item state machine is in "moreItnro", the same string
        /// ItemStates_MoreItnro sends. It must match the scene's state id exactly, spelling
        /// included; if it never matches, ToggleMoreRewards always opens and never closes.
        /// </summary>
        private bool MoreRewardsVisible => _itemStates.IsInState("moreItnro");

        /// <summary>
        /// Personal counterpart of MoreRewardsVisible, checked against "moreIntroPersonal". Once
        /// the state machine moves from that state to any other, the property reads false.
        /// </summary>
        private bool OfferMoreRewardsVisible => _itemStates.IsInState("moreIntroPersonal");

        /// <summary>
        /// Maps a coin-pile index from 1 to 9 to the method that sends the matching reward state;
        /// filled in OnInitialize and read by ShowCoinPile.
        /// </summary>
        private readonly IDictionary<int, Action> _coinPiles = new Dictionary<int, Action>();

        /// <summary>
        /// The root layout node goes straight to the base control; nothing else is set up here.
        /// </summary>
        public NewStoreOptionItem(BoundsLayoutElementNode rootNode) : base(rootNode) {
        }

        /// <summary>
        /// Runs the base initialization first and then needs the node fields already resolved,
        /// since every handler below is attached to one of them.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();

            // The vertical scroll bar starts hidden; no code in this class sets it visible again,
            // so a caller that needs it sets Visible through ScrollBarVertical.
            _scrollBarVertical.Visible = false;

            // Both purchase buttons raise BuyClick; the null-conditional call means a click with
            // no subscriber does nothing.
            _byBtn.Clicked += () => {
                BuyClick?.Invoke();
            };
            _freeBtn.Clicked += () => {
                BuyClick?.Invoke();
            };
            // All four arrow and close buttons, regular and personal, raise the same
            // ShowRewardsClick; the subscriber decides which toggle to call.
            _arrowBtn.Clicked += () => {
                ShowRewardsClick?.Invoke();
            };
            _closeBtn.Clicked += () => {
                ShowRewardsClick?.Invoke();
            };
            _arrowBtnPersonal.Clicked += () => {
                ShowRewardsClick?.Invoke();
            };
            _closeBtnPersonal.Clicked += () => {
                ShowRewardsClick?.Invoke();
            };
            // The lock button click raises no event; it only sends "tap" to the lock button's
            // state machine through TapLock.
            _lockBtn.Clicked += TapLock;

            // Clearing first keeps a second OnInitialize call from throwing on the duplicate keys
            // Add would otherwise meet.
            _coinPiles.Clear();
            // The order is reversed: pile index n sends reward state 10 - n, so index 1 shows
            // reward9 and index 9 shows reward1. For example, ShowCoinPile(3) runs
            // RewardStates_Reward7.
            _coinPiles.Add(1, RewardStates_Reward9);
            _coinPiles.Add(2, RewardStates_Reward8);
            _coinPiles.Add(3, RewardStates_Reward7);
            _coinPiles.Add(4, RewardStates_Reward6);
            _coinPiles.Add(5, RewardStates_Reward5);
            _coinPiles.Add(6, RewardStates_Reward4);
            _coinPiles.Add(7, RewardStates_Reward3);
            _coinPiles.Add(8, RewardStates_Reward2);
            _coinPiles.Add(9, RewardStates_Reward1);
        }

        /// <summary>
        /// Click handler for the lock button, forwarding to LockButton_Tap.
        /// </summary>
        private void TapLock() {
            LockButton_Tap();
        }

        /// <summary>
        /// Closes when the item is in the more-rewards intro state, otherwise opens. Each branch
        /// also flips the benefits arrow, which shows the close button while the panel is open and
        /// the arrow button while it is closed. The state is read once before any event is sent, so
        /// one call changes it once.
        /// </summary>
        public void ToggleMoreRewards() {
            if (MoreRewardsVisible) {
                ItemStates_MoreOutro();
                BenefitsArrow_ArrowBtn();
            } else {
                ItemStates_MoreItnro();
                BenefitsArrow_CloseBtn();
            }
        }

        /// <summary>
        /// Closes the regular panel only if it is open; when it is closed nothing is sent, so the
        /// outro and the arrow event are not replayed.
        /// </summary>
        public void HideMoreRewards() {
            if (!MoreRewardsVisible)
                return;
            
            ItemStates_MoreOutro();
            BenefitsArrow_ArrowBtn();
        }

        /// <summary>
        /// Same open and close logic as ToggleMoreRewards, but on the personal item states and the
        /// personal arrow node; the regular arrow is left alone.
        /// </summary>
        public void ToggleOfferMoreRewards() {
            if (OfferMoreRewardsVisible) {
                ItemStates_MoreOutroPersonal();
                BenefitsArrowPersonal_ArrowBtn();
            } else {
                ItemStates_MoreIntroPersonal();
                BenefitsArrowPersonal_CloseBtn();
            }
        }

        /// <summary>
        /// Selects the one-price button layout before writing the text, which leaves any two-price
        /// layout set earlier.
        /// </summary>
        public void RenderPrice(string price) {
            ButtonTextStates_OnePrice();
            _value.TextRenderer.Text = price;
        }

        /// <summary>
        /// Also selects the one-price button layout, but the text goes to the elite amount under
        /// the coin states, not to the button's _value, which keeps whatever it held.
        /// </summary>
        public void RenderElitePrice(string price) {
            ButtonTextStates_OnePrice();
            _eliteAmount.TextRenderer.Text = price;
        }
        
        /// <summary>
        /// Same as RenderElitePrice, writing to the VIP amount text instead; _value is not touched.
        /// </summary>
        public void RenderVipPrice(string price) {
            ButtonTextStates_OnePrice();
            _vipAmount.TextRenderer.Text = price;
        }

        /// <summary>
        /// Both texts are set before RenderPriceCrossLine runs, because the line is sized from the
        /// measured bounds of the old price; measuring earlier would fit the previous text.
        /// </summary>
        public void RenderPrice(string price, string oldPrice) {

            ButtonTextStates_TwoPrice();

            _value.TextRenderer.Text = price;
            _crossedValue.TextRenderer.Text = oldPrice;

            RenderPriceCrossLine();
        }

        /// <summary>
        /// Only switches the button type; no text is written, and clicks on the free button still
        /// raise BuyClick.
        /// </summary>
        public void RenderFreeButton() {

            ButtonType_Free();
        }

        private void RenderPriceCrossLine() {

            var crossedValueWidth = _crossedValue.TextRenderer.TextBounds.Width;

            _buttonTextStatescross_line.SpriteRenderer.Size = new Size((int) crossedValueWidth + 10, _buttonTextStatescross_line.SpriteRenderer.Size.Height);

            _buttonTextStatescross_line.TransformModel.Position = new Vector2D(
                _crossedValue.TransformModel.Position.X + _crossedValue.TextRenderer.Size.Width - crossedValueWidth - 5,
                _buttonTextStatescross_line.TransformModel.Position.Y);
        }

        /// <summary>
        /// Writes the same coin text to the main and top coin nodes and applies the scale and
        /// position pair in the shape GetScaleAndPositionForText returns. The scale is always
        /// applied.
        /// </summary>
        public void RenderCoins(string coins, (Vector2D scale, Vector2D pos) coinsText) {
            // A position whose X is 0 means keep the current position, so a target that really
            // lies at X 0 is ignored.
            var pos = coinsText.pos.X == 0 ? _coinValue.TransformModel.Position : coinsText.pos;
            _coinValue.TransformModel.Scale = coinsText.scale;
            _coinValue.TransformModel.Position = pos;
            _coinValue.TextRenderer.Text = coins;
            _topCoins.TextRenderer.Text = coins;
        }

        /// <summary>
        /// Parses the displayed text with the current culture; if the text is empty or not a
        /// number, TryParse leaves coins at 0 and 0 is returned rather than an error.
        /// </summary>
        public double GetCoins() {
            double.TryParse(_coinValue.TextRenderer.Text, out var coins);
            return coins;
        }

        /// <summary>
        /// Targets the free-spins text under the regular coin states, through its single-line
        /// renderer.
        /// </summary>
        public void SetFreeSpinsInfo(string freeSpinsInfo) {
            _freeSpinsStatesfreeSpinsInfoTxt.TextLineRenderer.Text = freeSpinsInfo;
        }

        /// <summary>
        /// Coin states move to freeSpins first, then the nested free-spins node is told to show.
        /// </summary>
        public void ShowFreeSpinsInfo() {
            CoinsStates_FreeSpins();
            CoinsStatesfreeSpinsStates_Show();
        }

        /// <summary>
        /// Sends hide only from the show state, so nothing is sent when the info was never shown.
        /// The coin states stay in freeSpins either way.
        /// </summary>
        public void TryHideFreeSpinsInfo() {
            if (_coinsStatesfreeSpinsStates.IsInState("show")) {
                CoinsStatesfreeSpinsStates_Hide();
            }
        }

        /// <summary>
        /// Personal-offer counterpart, writing to the free-spins text under coinsStatesPersonal.
        /// </summary>
        public void SetPersonalOfferFreeSpinsInfo(string freeSpinsInfo) {
            _freeSpinsInfoTxt.TextLineRenderer.Text = freeSpinsInfo;
        }

        /// <summary>
        /// Same order as ShowFreeSpinsInfo: the personal coin states go to freeSpins before the
        /// free-spins node is shown.
        /// </summary>
        public void ShowPersonalOfferFreeSpinsInfo() {
            CoinsStatesPersonal_FreeSpins();
            FreeSpinsStates_Show();
        }

        /// <summary>
        /// Unlike TryHideFreeSpinsInfo, this sends no hide to the free-spins node; it returns the
        /// personal coin states to normalCoins whatever state they were in.
        /// </summary>
        public void HidePersonalOfferFreeSpinsInfo() {
            CoinsStatesPersonal_NormalCoins();
        }

        /// <summary>
        /// Works out the scale and position that fit text into the coin value box without keeping
        /// the text there. With isScale false it returns the current transform unchanged. Otherwise
        /// it sets the text, measures it and puts the old text back; the stretch mode stays Crop
        /// afterwards.
        /// </summary>
        public (Vector2D scale, Vector2D position) GetScaleAndPositionForText(string text, bool isScale) {

            if (!isScale) {
                return (_coinValue.TransformModel.Scale, _coinValue.TransformModel.Position);
            }
            
            var savedText = _coinValue.TextRenderer.Text;
            _coinValue.TextRenderer.StretchMode = StretchMode.Crop;
            _coinValue.TextRenderer.Text = text;
            // Overflow is how much wider the text is than the box, floored at 0, so text that fits
            // gets scale 1 and the current position.
            var overflow = Math.Max(0f, _coinValue.TextRenderer.TextBounds.Width - _coinValue.TextRenderer.Size.Width);
            // Example: box 200 wide, text 250 by 40. Overflow 50 and scale 1 - 50/250 = 0.8, so
            // the text shrinks to 200 wide. X moves right by 50/2 × 0.8 = 20, the scaled height is
            // 32, and Y moves by 40 - 32 = 8, the height lost to scaling.
            var scale = 1 - overflow / _coinValue.TextRenderer.TextBounds.Width;
            var x = overflow / 2 * scale + _coinValue.TransformModel.PositionX;
            var height = _coinValue.TextRenderer.TextBounds.Height * scale;
            var y = _coinValue.TextRenderer.TextBounds.Height - height + _coinValue.TransformModel.PositionY;
            // Restoring the saved text keeps the visible value unchanged by this measurement.
            _coinValue.TextRenderer.Text = savedText;
            return (new Vector2D(scale, scale), new Vector2D(x, y));
        }
        
        /// <summary>
        /// Sets the crossed-out old coin amount; RenderCoinsCrossLine has to run afterwards, since
        /// the line is sized from this text.
        /// </summary>
        public void SetDiscountCoins(string coins) {
            _was_coins.TextRenderer.Text = coins;
        }

        /// <summary>
        /// Same parsing as GetCoins: text that is not a number gives 0.
        /// </summary>
        public double GetDiscountCoins() {
            double.TryParse(_was_coins.TextRenderer.Text, out var coins);
            return coins;
        }

        public void RenderCoinsCrossLine() {

            var wasCoinsWidth = _was_coins.TextRenderer.TextBounds.Width;

            _cross_line.SpriteRenderer.Size = new Size(
                (int) wasCoinsWidth + 10,
                _cross_line.SpriteRenderer.Size.Height);

            _cross_line.TransformModel.Origin = new Vector2D(wasCoinsWidth / 2, 0);

            _cross_line.TransformModel.Position = new Vector2D(
                _was_coins.TransformModel.Position.X + _was_coins.TextRenderer.Size.Width / 2,
                _cross_line.TransformModel.Position.Y);
        }

        /// <summary>
        /// Shows the pile for an index from 1 to 9. Before OnInitialize fills the table it does
        /// nothing. Any other index, such as 0 or 12, falls back to the entry whose key comes last
        /// in the dictionary's key enumeration.
        /// </summary>
        public void ShowCoinPile(int index) {
            if (_coinPiles.IsNullOrEmpty())
                 return;
             
             if (_coinPiles.TryGetValue(index, out var coinPileState)) {
                coinPileState();
                 return;
             }
             
             _coinPiles[_coinPiles.Keys.Last()]();
         }

        /// <summary>
        /// Plays the intro only from the empty state, so repeated calls after the item has moved on
        /// send nothing.
        /// </summary>
        public void EnterInitialState() {
            if (_itemStates.IsInState(Empty)) {
                ItemStates_Intro();
            }
        }

        /// <summary>
        /// Personal counterpart. Both methods check the same _itemStates, so whichever runs first
        /// from empty decides which intro plays.
        /// </summary>
        public void EnterInitialOfferState() {
            if (_itemStates.IsInState(Empty)) {
                ItemStates_IntroPersonal();
            }
        }

        public void SetRibbonText(string optionRibbonText) {
            _ribbonText.TextRenderer.Text = optionRibbonText;
        }

        /// <summary>
        /// Replaces whatever the ribbon holder contains with the given image, destroying the
        /// previous child, then selects the custom ribbon state.
        /// </summary>
        public void SetRibbonImage(WebImageNode ribbonImage) {
         	_ribbonHolder.SetSingleChild(ribbonImage, ComponentRemoveMode.Destroy);
             RibbonStates_RibbonCustom();
        }

        /// <summary>
        /// Same replace-then-select pattern for the VIP corner label; the three methods below
        /// follow it for their own holders and states.
        /// </summary>
        public void SetUpgradeCornerImage(WebImageNode cornrImg) {
         	_vipLeftLabelHolder.SetSingleChild(cornrImg, ComponentRemoveMode.Destroy);
             LeftLabelStates_Custom();
        }

        /// <summary>
        /// Only the regular arrow button's second holder gets this image; the personal arrow is not
        /// changed here.
        /// </summary>
        public void SetMoreBtnUpgradeImage(WebImageNode moreBtnUp) {
         	_arrowBtnmoreBtnStatestransitionArrowButtonmoreBtnHolderSecond.SetSingleChild(moreBtnUp, ComponentRemoveMode.Destroy);
             ArrowBtnmoreBtnStates_Custom();
        }

        public void SetTopStickUpgradeImage(WebImageNode topStick) {
         	_secondTopStickHolder.SetSingleChild(topStick, ComponentRemoveMode.Destroy);
             SecondTopStickStates_Custom();
        }

        public void SetStoreItemLowerUpgradeImage(WebImageNode storeItemLower) {
         	_secondStoreItemLowerHolder.SetSingleChild(storeItemLower, ComponentRemoveMode.Destroy);
             SecondStoreItemLowerStates_Custom();
        }

        /// <summary>
        /// Selects the ribbon branch of the rewards type before the default ribbon, which replaces
        /// a rewards layout chosen earlier.
        /// </summary>
        public void SetDefaultRibbonState() {
            RewardsType_Ribbon();
            RibbonStates_RibbonDefault();
        }
        
        /// <summary>
        /// The duration comes from the scene's action for the IntroPromocode state, truncated to
        /// int; its unit is whatever GetStateActionDuration returns.
        /// </summary>
        public int GetDiscountBadgeIntroStateDuration() {
            return (int) _rightLabelStates.GetStateActionDuration("IntroPromocode");
        }

        /// <summary>
        /// Same truncation, read from the animatedPersonal state of the item state machine.
        /// </summary>
        public int GetItemStatesAnimatedPersonalDuration() {
            return (int)_itemStates.GetStateActionDuration("animatedPersonal");
        }

        /// <summary>
        /// These three setters write text only and send no state event, so the label, coupon or
        /// percentage depends on states selected elsewhere.
        /// </summary>
        public void SetTotalMultiplier(string multiplierText) {
            _coinsAmount.TextRenderer.Text = multiplierText;
        }

        public void SetStoreCouponMultiplier(string multiplierText) {
            _discountTxt.TextRenderer.Text = multiplierText;
        }

        public void SetOffCoinsPercentageAmount(string percentage) {
            _coinsOffAmount.TextRenderer.Text = percentage;
        }

        /// <summary>
        /// Adds every image to the mixed-rewards holder without removing what it already holds, so
        /// two calls show both sets.
        /// </summary>
        public void UpdateMainRewardImage(List<WebImageNode> imageList) {
            imageList.ForEach(i => {
                _mixedRewardsHolder.AddChild(i);
            });
        }

        /// <summary>
        /// A touch event sends down to the scroll states unless they are already there, which
        /// avoids resending; an up event returns them to up. Other event types are ignored, and the
        /// widget argument is not read.
        /// </summary>
        public void OnScrollBarTouchEvent(WidgetNode arg1, AbstractTouchEvent touchEvent) {

            if (touchEvent is TouchEvent && !_scrollBtnStates.IsInState("down")) {
                ScrollBtnStates_Down();
            }
            else if (touchEvent is UpEvent) {
                ScrollBtnStates_Up();
            }
        }

        /// <summary>
        /// Any movement of the scroll area also counts as down. This method never sends up, so only
        /// an up event in OnScrollBarTouchEvent reverts it.
        /// </summary>
        public void OnScrollAreaChangePosition(Vector2D obj) {

            if (!_scrollBtnStates.IsInState("down")) {
                ScrollBtnStates_Down();
            }
        }

        /// <summary>
        /// Writes the price without selecting a button text layout, unlike RenderPrice, so the
        /// current one- or two-price layout stays.
        /// </summary>
        public void RenderOfferPrice(string price) {
            _value.TextRenderer.Text = price;
        }

        /// <summary>
        /// Null or empty coins hides both coin texts; otherwise the text is written and both are
        /// shown again. _topCoins is shared with RenderCoins, which changes its text but not its
        /// visibility.
        /// </summary>
        public void RenderOfferCoins(string coins) {

            if (string.IsNullOrEmpty(coins)) {
                _coinValuePersonal.Visible = false;
                _topCoins.Visible = false;
            }
            else {
                _coinValuePersonal.TextRenderer.Text = coins;
                _topCoins.TextRenderer.Text = coins;
                _coinValuePersonal.Visible = true;
                _topCoins.Visible = true;
            }
        }





        /// <summary>
        /// The methods from here to InitializeComponents each send one named event to one node's
        /// state machine. The strings equal the constants in States but are written inline, so they
        /// are what has to match the scene.
        /// </summary>
        public void ItemStates_Empty() {
            _itemStates.StateMachine.SendEvent("empty");
        }

        public void ItemStates_Intro() {
            _itemStates.StateMachine.SendEvent("intro");
        }

        public void ItemStates_Static() {
            _itemStates.StateMachine.SendEvent("static");
        }

        /// <summary>
        /// Spelled like the state MoreRewardsVisible checks; the two strings have to stay in step.
        /// </summary>
        public void ItemStates_MoreItnro() {
            _itemStates.StateMachine.SendEvent("moreItnro");
        }

        public void ItemStates_MoreOutro() {
            _itemStates.StateMachine.SendEvent("moreOutro");
        }

        public void ItemStates_AnimatedPersonal() {
            _itemStates.StateMachine.SendEvent("animatedPersonal");
        }

        public void ItemStates_IntroPersonal() {
            _itemStates.StateMachine.SendEvent("introPersonal");
        }

        public void ItemStates_StaticPersonal() {
            _itemStates.StateMachine.SendEvent("staticPersonal");
        }

        public void ItemStates_MoreIntroPersonal() {
            _itemStates.StateMachine.SendEvent("moreIntroPersonal");
        }

        public void ItemStates_MoreOutroPersonal() {
            _itemStates.StateMachine.SendEvent("moreOutroPersonal");
        }

        /// <summary>
        /// Background transition events; the two lower background state nodes are looked up under
        /// this node.
        /// </summary>
        public void BacgroundTransition_Regular() {
            _bacgroundTransition.StateMachine.SendEvent("regular");
        }

        public void BacgroundTransition_Transition() {
            _bacgroundTransition.StateMachine.SendEvent("transition");
        }

        public void BacgroundTransition_TransitionBack() {
            _bacgroundTransition.StateMachine.SendEvent("transitionBack");
        }

        public void BacgroundTransition_MoreCoins() {
            _bacgroundTransition.StateMachine.SendEvent("moreCoins");
        }

        public void StoreItemLowerStates_Default() {
            _storeItemLowerStates.StateMachine.SendEvent("default");
        }

        public void StoreItemLowerStates_Custom() {
            _storeItemLowerStates.StateMachine.SendEvent("custom");
        }

        public void SecondStoreItemLowerStates_Default() {
            _secondStoreItemLowerStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Also sent by SetStoreItemLowerUpgradeImage after it fills the second lower holder.
        /// </summary>
        public void SecondStoreItemLowerStates_Custom() {
            _secondStoreItemLowerStates.StateMachine.SendEvent("custom");
        }

        public void BenefitStates_Default() {
            _benefitStates.StateMachine.SendEvent("default");
        }

        public void BenefitStates_Out() {
            _benefitStates.StateMachine.SendEvent("out");
        }

        public void BenefitStates_In() {
            _benefitStates.StateMachine.SendEvent("in");
        }

        public void StoreItemUpperStates_Default() {
            _storeItemUpperStates.StateMachine.SendEvent("default");
        }

        public void StoreItemUpperStates_Custom() {
            _storeItemUpperStates.StateMachine.SendEvent("custom");
        }

        public void BoostSmall_Default() {
            _boostSmall.StateMachine.SendEvent("default");
        }

        public void BoostSmall_Boost() {
            _boostSmall.StateMachine.SendEvent("boost");
        }

        public void BoostSmall_BoostPromo() {
            _boostSmall.StateMachine.SendEvent("boostPromo");
        }

        /// <summary>
        /// Sent by the toggles: arrowBtn when the panel closes, closeBtn when it opens.
        /// </summary>
        public void BenefitsArrow_ArrowBtn() {
            _benefitsArrow.StateMachine.SendEvent("arrowBtn");
        }

        public void BenefitsArrow_CloseBtn() {
            _benefitsArrow.StateMachine.SendEvent("closeBtn");
        }

        /// <summary>
        /// Sends up to the button node's own state machine, the same mechanism used for the plain
        /// state nodes.
        /// </summary>
        public void ArrowBtn_Up() {
            _arrowBtn.StateMachine.SendEvent("up");
        }

        public void ArrowBtnmoreBtnStates_Default() {
            _arrowBtnmoreBtnStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Also sent by SetMoreBtnUpgradeImage after it fills the second arrow holder.
        /// </summary>
        public void ArrowBtnmoreBtnStates_Custom() {
            _arrowBtnmoreBtnStates.StateMachine.SendEvent("custom");
        }

        public void ArrowBtnmoreBtnStatestransitionArrowButton_Default() {
            _arrowBtnmoreBtnStatestransitionArrowButton.StateMachine.SendEvent("default");
        }

        public void ArrowBtnmoreBtnStatestransitionArrowButton_Transition() {
            _arrowBtnmoreBtnStatestransitionArrowButton.StateMachine.SendEvent("transition");
        }

        public void ArrowBtnmoreBtnStatestransitionArrowButton_TransitionBack() {
            _arrowBtnmoreBtnStatestransitionArrowButton.StateMachine.SendEvent("transitionBack");
        }

        public void CloseBtn_Up() {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void CloseBtncloseBtnStates_Default() {
            _closeBtncloseBtnStates.StateMachine.SendEvent("default");
        }

        public void CloseBtncloseBtnStates_Custom() {
            _closeBtncloseBtnStates.StateMachine.SendEvent("custom");
        }

        /// <summary>
        /// Also sent by SetUpgradeCornerImage after it fills the VIP label holder.
        /// </summary>
        public void LeftLabelStates_Custom() {
            _leftLabelStates.StateMachine.SendEvent("custom");
        }

        public void LeftLabelStates_BestValue() {
            _leftLabelStates.StateMachine.SendEvent("bestValue");
        }

        public void LeftLabelStates_MostPopular() {
            _leftLabelStates.StateMachine.SendEvent("mostPopular");
        }

        public void LeftLabelStates_VipStates() {
            _leftLabelStates.StateMachine.SendEvent("vipStates");
        }

        public void LeftLableAnimStates_Unvisible() {
            _leftLableAnimStates.StateMachine.SendEvent("unvisible");
        }

        public void LeftLableAnimStates_Visible() {
            _leftLableAnimStates.StateMachine.SendEvent("visible");
        }

        public void RightLabelStates_None() {
            _rightLabelStates.StateMachine.SendEvent("none");
        }

        /// <summary>
        /// The event name starts with a capital letter, as does the state whose duration
        /// GetDiscountBadgeIntroStateDuration reads.
        /// </summary>
        public void RightLabelStates_IntroPromocode() {
            _rightLabelStates.StateMachine.SendEvent("IntroPromocode");
        }

        public void LableTxt_Coins() {
            _lableTxt.StateMachine.SendEvent("coins");
        }

        public void LableTxt_Off() {
            _lableTxt.StateMachine.SendEvent("off");
        }

        public void CoinsStates_NormalCoins() {
            _coinsStates.StateMachine.SendEvent("normalCoins");
        }

        public void CoinsStates_CrossedCoins() {
            _coinsStates.StateMachine.SendEvent("crossedCoins");
        }

        public void CoinsStates_BigCoins() {
            _coinsStates.StateMachine.SendEvent("bigCoins");
        }

        public void CoinsStates_SmallCoins() {
            _coinsStates.StateMachine.SendEvent("smallCoins");
        }

        public void CoinsStates_CrossedCoinsIntro() {
            _coinsStates.StateMachine.SendEvent("crossedCoinsIntro");
        }

        public void CoinsStates_VipCoins() {
            _coinsStates.StateMachine.SendEvent("vipCoins");
        }

        /// <summary>
        /// Sent by ShowFreeSpinsInfo before the nested free-spins node is shown.
        /// </summary>
        public void CoinsStates_FreeSpins() {
            _coinsStates.StateMachine.SendEvent("freeSpins");
        }

        public void CoinsStates_EliteCoins() {
            _coinsStates.StateMachine.SendEvent("eliteCoins");
        }

        public void Amount_CoinOn() {
            _amount.StateMachine.SendEvent("coinOn");
        }

        public void Amount_CoinOff() {
            _amount.StateMachine.SendEvent("coinOff");
        }

        public void VipAmointStates_Default() {
            _vipAmointStates.StateMachine.SendEvent("default");
        }

        public void VipAmointStates_Show() {
            _vipAmointStates.StateMachine.SendEvent("show");
        }

        public void VipAmointStates_Hide() {
            _vipAmointStates.StateMachine.SendEvent("hide");
        }

        public void CoinsStatesfreeSpinsStates_Default() {
            _coinsStatesfreeSpinsStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Show and hide here drive the regular free-spins node; ShowFreeSpinsInfo and
        /// TryHideFreeSpinsInfo use them.
        /// </summary>
        public void CoinsStatesfreeSpinsStates_Show() {
            _coinsStatesfreeSpinsStates.StateMachine.SendEvent("show");
        }

        public void CoinsStatesfreeSpinsStates_Hide() {
            _coinsStatesfreeSpinsStates.StateMachine.SendEvent("hide");
        }

        public void EliteAmointStates_Default() {
            _eliteAmointStates.StateMachine.SendEvent("default");
        }

        public void EliteAmointStates_Show() {
            _eliteAmointStates.StateMachine.SendEvent("show");
        }

        public void EliteAmointStates_Hide() {
            _eliteAmointStates.StateMachine.SendEvent("hide");
        }

        public void RewardsType_Rewards() {
            _rewardsType.StateMachine.SendEvent("rewards");
        }

        public void RewardsType_Ribbon() {
            _rewardsType.StateMachine.SendEvent("ribbon");
        }

        /// <summary>
        /// Reward1 to Reward9 are also reached through ShowCoinPile in reverse order; Reward and
        /// BigReward1 are not in that table and have to be sent directly.
        /// </summary>
        public void RewardStates_Reward() {
            _rewardStates.StateMachine.SendEvent("reward");
        }

        public void RewardStates_Reward1() {
            _rewardStates.StateMachine.SendEvent("reward1");
        }

        public void RewardStates_Reward2() {
            _rewardStates.StateMachine.SendEvent("reward2");
        }

        public void RewardStates_Reward3() {
            _rewardStates.StateMachine.SendEvent("reward3");
        }

        public void RewardStates_Reward4() {
            _rewardStates.StateMachine.SendEvent("reward4");
        }

        public void RewardStates_Reward5() {
            _rewardStates.StateMachine.SendEvent("reward5");
        }

        public void RewardStates_Reward6() {
            _rewardStates.StateMachine.SendEvent("reward6");
        }

        public void RewardStates_Reward7() {
            _rewardStates.StateMachine.SendEvent("reward7");
        }

        public void RewardStates_Reward8() {
            _rewardStates.StateMachine.SendEvent("reward8");
        }

        public void RewardStates_Reward9() {
            _rewardStates.StateMachine.SendEvent("reward9");
        }

        public void RewardStates_BigReward1() {
            _rewardStates.StateMachine.SendEvent("bigReward1");
        }

        /// <summary>
        /// RibbonDefault is sent by SetDefaultRibbonState and RibbonCustom by SetRibbonImage.
        /// </summary>
        public void RibbonStates_RibbonDefault() {
            _ribbonStates.StateMachine.SendEvent("ribbonDefault");
        }

        public void RibbonStates_RibbonCustom() {
            _ribbonStates.StateMachine.SendEvent("ribbonCustom");
        }

        public void Boost_Default() {
            _boost.StateMachine.SendEvent("default");
        }

        public void Boost_Boost() {
            _boost.StateMachine.SendEvent("boost");
        }

        public void Boost_BoostPromo() {
            _boost.StateMachine.SendEvent("boostPromo");
        }

        /// <summary>
        /// NormalCoins is sent by HidePersonalOfferFreeSpinsInfo and FreeSpins by
        /// ShowPersonalOfferFreeSpinsInfo.
        /// </summary>
        public void CoinsStatesPersonal_NormalCoins() {
            _coinsStatesPersonal.StateMachine.SendEvent("normalCoins");
        }

        public void CoinsStatesPersonal_FreeSpins() {
            _coinsStatesPersonal.StateMachine.SendEvent("freeSpins");
        }

        public void AmountPersonal_PersonalCoinOn() {
            _amountPersonal.StateMachine.SendEvent("personalCoinOn");
        }

        public void AmountPersonal_PersonalCoinOff() {
            _amountPersonal.StateMachine.SendEvent("personalCoinOff");
        }

        public void FreeSpinsStates_Default() {
            _freeSpinsStates.StateMachine.SendEvent("default");
        }

        public void FreeSpinsStates_Show() {
            _freeSpinsStates.StateMachine.SendEvent("show");
        }

        public void FreeSpinsStates_Hide() {
            _freeSpinsStates.StateMachine.SendEvent("hide");
        }

        public void StoreCouponRightStates_None() {
            _storeCouponRightStates.StateMachine.SendEvent("none");
        }

        /// <summary>
        /// Capitalised like IntroPromocode; the same event name goes to the right and middle coupon
        /// nodes.
        /// </summary>
        public void StoreCouponRightStates_IntroStoreCoupon() {
            _storeCouponRightStates.StateMachine.SendEvent("IntroStoreCoupon");
        }

        public void StoreCouponMiddleStates_None() {
            _storeCouponMiddleStates.StateMachine.SendEvent("none");
        }

        public void StoreCouponMiddleStates_IntroStoreCoupon() {
            _storeCouponMiddleStates.StateMachine.SendEvent("IntroStoreCoupon");
        }

        public void MiddleLabelType_MoreCoins() {
            _middleLabelType.StateMachine.SendEvent("moreCoins");
        }

        public void MiddleLabelType_ExtraBenefits() {
            _middleLabelType.StateMachine.SendEvent("extraBenefits");
        }

        public void MiddleLabelType_CutPrice() {
            _middleLabelType.StateMachine.SendEvent("cutPrice");
        }

        public void Ticket_MoreCoins() {
            _ticket.StateMachine.SendEvent("moreCoins");
        }

        public void Ticket_ExtraBenefits() {
            _ticket.StateMachine.SendEvent("extraBenefits");
        }

        public void Ticket_CutPrice() {
            _ticket.StateMachine.SendEvent("cutPrice");
        }

        public void MoreBenefitsRibbonStates_Custom() {
            _moreBenefitsRibbonStates.StateMachine.SendEvent("custom");
        }

        public void MoreBenefitsRibbonStates_Default() {
            _moreBenefitsRibbonStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Personal arrow events, sent by ToggleOfferMoreRewards in the same pattern as the regular
        /// arrow.
        /// </summary>
        public void BenefitsArrowPersonal_ArrowBtn() {
            _benefitsArrowPersonal.StateMachine.SendEvent("arrowBtn");
        }

        public void BenefitsArrowPersonal_CloseBtn() {
            _benefitsArrowPersonal.StateMachine.SendEvent("closeBtn");
        }

        public void ArrowBtnPersonal_Up() {
            _arrowBtnPersonal.StateMachine.SendEvent("up");
        }

        public void ArrowBtnPersonalmoreBtnStates_Default() {
            _arrowBtnPersonalmoreBtnStates.StateMachine.SendEvent("default");
        }

        public void ArrowBtnPersonalmoreBtnStates_Custom() {
            _arrowBtnPersonalmoreBtnStates.StateMachine.SendEvent("custom");
        }

        public void ArrowBtnPersonalmoreBtnStatestransitionArrowButton_Default() {
            _arrowBtnPersonalmoreBtnStatestransitionArrowButton.StateMachine.SendEvent("default");
        }

        public void ArrowBtnPersonalmoreBtnStatestransitionArrowButton_Transition() {
            _arrowBtnPersonalmoreBtnStatestransitionArrowButton.StateMachine.SendEvent("transition");
        }

        public void ArrowBtnPersonalmoreBtnStatestransitionArrowButton_TransitionBack() {
            _arrowBtnPersonalmoreBtnStatestransitionArrowButton.StateMachine.SendEvent("transitionBack");
        }

        public void CloseBtnPersonal_Up() {
            _closeBtnPersonal.StateMachine.SendEvent("up");
        }

        public void CloseBtnPersonalcloseBtnStates_Default() {
            _closeBtnPersonalcloseBtnStates.StateMachine.SendEvent("default");
        }

        public void CloseBtnPersonalcloseBtnStates_Custom() {
            _closeBtnPersonalcloseBtnStates.StateMachine.SendEvent("custom");
        }

        /// <summary>
        /// Sent by the scroll handlers, which compare against the literal "down" before resending
        /// it.
        /// </summary>
        public void ScrollBtnStates_Up() {
            _scrollBtnStates.StateMachine.SendEvent("up");
        }

        public void ScrollBtnStates_Down() {
            _scrollBtnStates.StateMachine.SendEvent("down");
        }

        public void ButtonType_Default() {
            _buttonType.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Sent by RenderFreeButton; the default type is left to callers.
        /// </summary>
        public void ButtonType_Free() {
            _buttonType.StateMachine.SendEvent("free");
        }

        public void ByBtn_Up() {
            _byBtn.StateMachine.SendEvent("up");
        }

        public void ByBtn_Dis() {
            _byBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// OnePrice is sent by RenderPrice, RenderElitePrice and RenderVipPrice, and TwoPrice by
        /// the two-argument RenderPrice.
        /// </summary>
        public void ButtonTextStates_OnePrice() {
            _buttonTextStates.StateMachine.SendEvent("onePrice");
        }

        public void ButtonTextStates_TwoPrice() {
            _buttonTextStates.StateMachine.SendEvent("twoPrice");
        }

        public void FreeBtn_Up() {
            _freeBtn.StateMachine.SendEvent("up");
        }

        public void LockButton_Default() {
            _lockButton.StateMachine.SendEvent("default");
        }

        public void LockButton_Lock() {
            _lockButton.StateMachine.SendEvent("lock");
        }

        public void LockButton_Unlock() {
            _lockButton.StateMachine.SendEvent("unlock");
        }

        /// <summary>
        /// The event the lock button click sends through TapLock.
        /// </summary>
        public void LockButton_Tap() {
            _lockButton.StateMachine.SendEvent("tap");
        }

        public void LockButton_Static() {
            _lockButton.StateMachine.SendEvent("static");
        }

        public void LockBtn_Up() {
            _lockBtn.StateMachine.SendEvent("up");
        }

        public void TopStickTransition_Regular() {
            _topStickTransition.StateMachine.SendEvent("regular");
        }

        public void TopStickTransition_TransitionTop() {
            _topStickTransition.StateMachine.SendEvent("transitionTop");
        }

        public void TopStickTransition_BackTransitionTop() {
            _topStickTransition.StateMachine.SendEvent("backTransitionTop");
        }

        public void TopStickStates_Default() {
            _topStickStates.StateMachine.SendEvent("default");
        }

        public void TopStickStates_Custom() {
            _topStickStates.StateMachine.SendEvent("custom");
        }

        public void SecondTopStickStates_Default() {
            _secondTopStickStates.StateMachine.SendEvent("default");
        }

        /// <summary>
        /// Also sent by SetTopStickUpgradeImage after it fills the second top stick holder.
        /// </summary>
        public void SecondTopStickStates_Custom() {
            _secondTopStickStates.StateMachine.SendEvent("custom");
        }

        public void BoostPromo_OffBoost() {
            _boostPromo.StateMachine.SendEvent("offBoost");
        }

        public void BoostPromo_OnBoost() {
            _boostPromo.StateMachine.SendEvent("onBoost");
        }

        public void BoostLightning_Hide() {
            _boostLightning.StateMachine.SendEvent("hide");
        }

        public void BoostLightning_Show() {
            _boostLightning.StateMachine.SendEvent("show");
        }

        public void Badges_Hide() {
            _badges.StateMachine.SendEvent("hide");
        }

        public void Badges_MostPopular() {
            _badges.StateMachine.SendEvent("mostPopular");
        }

        public void Badges_BestValue() {
            _badges.StateMachine.SendEvent("bestValue");
        }

        public void PersonalBacground_Default() {
            _personalBacground.StateMachine.SendEvent("default");
        }

        public void PersonalBacground_Custom() {
            _personalBacground.StateMachine.SendEvent("custom");
        }

        /// <summary>
        /// Resolves every node field by id, each searched from an already assigned parent field, so
        /// a parent line must stay above its children: itemStates first, then its direct children,
        /// then deeper levels. The base call comes last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            // itemStates is the only node looked up from the scene object itself; every other
            // lookup starts from it or from a node found under it.
            _itemStates = _sceneObject.FindById<ControlNode>("itemStates");
            _bacgroundTransition = _itemStates.FindById<ControlNode>("bacgroundTransition");
            _benefitStates = _itemStates.FindById<ControlNode>("benefitStates");
            _storeItemUpperStates = _itemStates.FindById<ControlNode>("storeItemUpperStates");
            _topCoins = _itemStates.FindById<MultilineBitmapTextNode>("topCoins");
            _boostSmall = _itemStates.FindById<ControlNode>("boostSmall");
            _benefitsArrow = _itemStates.FindById<ControlNode>("benefitsArrow");
            _leftLabelStates = _itemStates.FindById<ControlNode>("leftLabelStates");
            _rightLabelStates = _itemStates.FindById<ControlNode>("rightLabelStates");
            _mainRewards = _itemStates.FindById<ContainerNode>("mainRewards");
            _coinsStatesPersonal = _itemStates.FindById<ControlNode>("coinsStatesPersonal");
            _storeCouponRightStates = _itemStates.FindById<ControlNode>("storeCouponRightStates");
            _storeCouponMiddleStates = _itemStates.FindById<ControlNode>("storeCouponMiddleStates");
            _moreBenefitsRibbonStates = _itemStates.FindById<ControlNode>("moreBenefitsRibbonStates");
            _benefitsArrowPersonal = _itemStates.FindById<ControlNode>("benefitsArrowPersonal");
            _moreRewards = _itemStates.FindById<RasterizerNode>("moreRewards");
            // Some ids start with a capital letter, such as ScrollBarVertical,
            // SecondTopStickStates, ScrollBarContainer and ScrollBar, and must match the scene
            // exactly.
            _scrollBarVertical = _itemStates.FindById<ContainerNode>("ScrollBarVertical");
            _buttonType = _itemStates.FindById<ControlNode>("buttonType");
            _lockButton = _itemStates.FindById<ControlNode>("lockButton");
            _timerHolderButton = _itemStates.FindById<ContainerNode>("timerHolderButton");
            _topStickTransition = _itemStates.FindById<ControlNode>("topStickTransition");
            _boostPromo = _itemStates.FindById<ControlNode>("boostPromo");
            _boostLightning = _itemStates.FindById<ControlNode>("boostLightning");
            _badges = _itemStates.FindById<ControlNode>("badges");
            _personalBacground = _itemStates.FindById<ControlNode>("personalBacground");
            _storeItemLowerStates = _bacgroundTransition.FindById<ControlNode>("storeItemLowerStates");
            _secondStoreItemLowerStates = _bacgroundTransition.FindById<ControlNode>("secondStoreItemLowerStates");
            _benefitsHolder = _benefitStates.FindById<LinearLayoutGroupNode>("benefitsHolder");
            _storeItemUpperHolder = _storeItemUpperStates.FindById<ContainerNode>("storeItemUpperHolder");
            _x2 = _boostSmall.FindById<SpriteNode>("x2");
            _arrowBtn = _benefitsArrow.FindById<ButtonNode>("arrowBtn");
            _closeBtn = _benefitsArrow.FindById<ButtonNode>("closeBtn");
            _leftLabelHolder = _leftLabelStates.FindById<ContainerNode>("leftLabelHolder");
            _leftLableAnimStates = _leftLabelStates.FindById<ControlNode>("leftLableAnimStates");
            _vipLeftLabelHolder = _leftLabelStates.FindById<ContainerNode>("vipLeftLabelHolder");
            _lableTxt = _rightLabelStates.FindById<ControlNode>("lableTxt");
            _coinsStates = _mainRewards.FindById<ControlNode>("coinsStates");
            _rewardsType = _mainRewards.FindById<ControlNode>("rewardsType");
            _boost = _mainRewards.FindById<ControlNode>("boost");
            _amountPersonal = _coinsStatesPersonal.FindById<ControlNode>("amountPersonal");
            _freeSpinsStates = _coinsStatesPersonal.FindById<ControlNode>("freeSpinsStates");
            _discountTxt = _storeCouponRightStates.FindById<BitmapTextNode>("discountTxt");
            _middleLabelType = _storeCouponMiddleStates.FindById<ControlNode>("middleLabelType");
            _ticket = _storeCouponMiddleStates.FindById<ControlNode>("ticket");
            _moreBenefitsRibbonHolder = _moreBenefitsRibbonStates.FindById<ContainerNode>("moreBenefitsRibbonHolder");
            _arrowBtnPersonal = _benefitsArrowPersonal.FindById<ButtonNode>("arrowBtnPersonal");
            _closeBtnPersonal = _benefitsArrowPersonal.FindById<ButtonNode>("closeBtnPersonal");
            _moreRewrdsContainer = _moreRewards.FindById<LinearLayoutGroupNode>("moreRewrdsContainer");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _byBtn = _buttonType.FindById<ButtonNode>("byBtn");
            _freeBtn = _buttonType.FindById<ButtonNode>("freeBtn");
            _lockBtn = _lockButton.FindById<ButtonNode>("lockBtn");
            _topStickStates = _topStickTransition.FindById<ControlNode>("topStickStates");
            _secondTopStickStates = _topStickTransition.FindById<ControlNode>("SecondTopStickStates");
            _vfx_2 = _boostLightning.FindById<ContainerNode>("vfx_2");
            _personalBacgroundHolder = _personalBacground.FindById<ContainerNode>("personalBacgroundHolder");
            _storeItemLowerHolder = _storeItemLowerStates.FindById<ContainerNode>("storeItemLowerHolder");
            _secondStoreItemLowerHolder = _secondStoreItemLowerStates.FindById<ContainerNode>("secondStoreItemLowerHolder");
            _coinsAmount = _lableTxt.FindById<MultilineBitmapTextNode>("coinsAmount");
            _coinsOffAmount = _lableTxt.FindById<MultilineBitmapTextNode>("coinsOffAmount");
            _amount = _coinsStates.FindById<ControlNode>("amount");
            _was_coins = _coinsStates.FindById<BitmapTextNode>("was_coins");
            _cross_line = _coinsStates.FindById<NinePatchNode>("cross_line");
            _vipAmointStates = _coinsStates.FindById<ControlNode>("vipAmointStates");
            // Same id as the node under coinsStatesPersonal; searching from a different parent
            // picks a different node.
            _coinsStatesfreeSpinsStates = _coinsStates.FindById<ControlNode>("freeSpinsStates");
            _eliteAmointStates = _coinsStates.FindById<ControlNode>("eliteAmointStates");
            _rewardStates = _rewardsType.FindById<ControlNode>("rewardStates");
            _ribbonStates = _rewardsType.FindById<ControlNode>("ribbonStates");
            // Second node with id x2, searched under boost instead of boostSmall.
            _boostx2 = _boost.FindById<SpriteNode>("x2");
            _coinValuePersonal = _amountPersonal.FindById<BitmapTextNode>("coinValuePersonal");
            _freeSpinsInfoTxt = _freeSpinsStates.FindById<BitmapTextNode>("freeSpinsInfoTxt");
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _buttonTextStates = _byBtn.FindById<ControlNode>("buttonTextStates");
            _topStickHolder = _topStickStates.FindById<ContainerNode>("topStickHolder");
            _secondTopStickHolder = _secondTopStickStates.FindById<ContainerNode>("secondTopStickHolder");
            // The arrow and close buttons each hold their own moreBtnStates or closeBtnStates
            // child; the paired lookups differ only in the button they start from.
            _arrowBtnmoreBtnStates = _arrowBtn.FindById<ControlNode>("moreBtnStates");
            _arrowBtnPersonalmoreBtnStates = _arrowBtnPersonal.FindById<ControlNode>("moreBtnStates");
            _closeBtncloseBtnStates = _closeBtn.FindById<ControlNode>("closeBtnStates");
            _closeBtnPersonalcloseBtnStates = _closeBtnPersonal.FindById<ControlNode>("closeBtnStates");
            _coinValue = _amount.FindById<BitmapTextNode>("coinValue");
            _vipAmount = _vipAmointStates.FindById<BitmapTextNode>("vipAmount");
            _freeSpinsStatesfreeSpinsInfoTxt = _coinsStatesfreeSpinsStates.FindById<BitmapTextNode>("freeSpinsInfoTxt");
            _eliteAmount = _eliteAmointStates.FindById<BitmapTextNode>("eliteAmount");
            _rewardImageHolder = _rewardStates.FindById<ContainerNode>("rewardImageHolder");
            _mixedRewardsHolder = _rewardStates.FindById<ContainerNode>("mixedRewardsHolder");
            _ribbonText = _ribbonStates.FindById<BitmapTextNode>("ribbonText");
            _ribbonHolder = _ribbonStates.FindById<ContainerNode>("ribbonHolder");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");
            _value = _buttonTextStates.FindById<MultilineBitmapTextNode>("value");
            _crossedValue = _buttonTextStates.FindById<MultilineBitmapTextNode>("crossedValue");
            // cross_line also exists under coinsStates; this one is searched inside the buy button
            // text states.
            _buttonTextStatescross_line = _buttonTextStates.FindById<NinePatchNode>("cross_line");
            _arrowBtnmoreBtnStatestransitionArrowButton = _arrowBtnmoreBtnStates.FindById<ControlNode>("transitionArrowButton");
            _arrowBtnPersonalmoreBtnStatestransitionArrowButton = _arrowBtnPersonalmoreBtnStates.FindById<ControlNode>("transitionArrowButton");
            _closeBtncloseBtnStatescloseBtnHolder = _closeBtncloseBtnStates.FindById<ContainerNode>("closeBtnHolder");
            _closeBtnPersonalcloseBtnStatescloseBtnHolder = _closeBtnPersonalcloseBtnStates.FindById<ContainerNode>("closeBtnHolder");
            _arrowBtnmoreBtnStatestransitionArrowButtonmoreBtnHolder = _arrowBtnmoreBtnStatestransitionArrowButton.FindById<ContainerNode>("moreBtnHolder");
            _arrowBtnPersonalmoreBtnStatestransitionArrowButtonmoreBtnHolder = _arrowBtnPersonalmoreBtnStatestransitionArrowButton.FindById<ContainerNode>("moreBtnHolder");
            _arrowBtnmoreBtnStatestransitionArrowButtonmoreBtnHolderSecond = _arrowBtnmoreBtnStatestransitionArrowButton.FindById<ContainerNode>("moreBtnHolderSecond");
            _arrowBtnPersonalmoreBtnStatestransitionArrowButtonmoreBtnHolderSecond = _arrowBtnPersonalmoreBtnStatestransitionArrowButton.FindById<ContainerNode>("moreBtnHolderSecond");
            base.InitializeComponents();
        }

        /// <summary>
        /// State and event names for the nodes above, as string constants. Only Empty is referenced
        /// in this file, through the static using; the helper methods pass literal strings, so
        /// changing a value here does not change what they send.
        /// </summary>
        public static class States {

            /// <summary>
            /// The starting state EnterInitialState and EnterInitialOfferState check for.
            /// </summary>
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Static = "static";
            /// <summary>
            /// Spelled to match the scene's state id, which MoreRewardsVisible compares against.
            /// </summary>
            public const string MoreItnro = "moreItnro";
            public const string MoreOutro = "moreOutro";
            public const string AnimatedPersonal = "animatedPersonal";
            public const string IntroPersonal = "introPersonal";
            public const string StaticPersonal = "staticPersonal";
            public const string MoreIntroPersonal = "moreIntroPersonal";
            public const string MoreOutroPersonal = "moreOutroPersonal";
            public const string Regular = "regular";
            public const string Transition = "transition";
            public const string TransitionBack = "transitionBack";
            public const string MoreCoins = "moreCoins";
            public const string Default = "default";
            public const string Custom = "custom";
            public const string Out = "out";
            public const string In = "in";
            public const string Boost = "boost";
            public const string BoostPromo = "boostPromo";
            public const string ArrowBtn = "arrowBtn";
            public const string CloseBtn = "closeBtn";
            public const string Up = "up";
            public const string BestValue = "bestValue";
            public const string MostPopular = "mostPopular";
            public const string VipStates = "vipStates";
            public const string Unvisible = "unvisible";
            public const string Visible = "visible";
            public const string None = "none";
            public const string IntroPromocode = "IntroPromocode";
            public const string Coins = "coins";
            public const string Off = "off";
            public const string NormalCoins = "normalCoins";
            public const string CrossedCoins = "crossedCoins";
            public const string BigCoins = "bigCoins";
            public const string SmallCoins = "smallCoins";
            public const string CrossedCoinsIntro = "crossedCoinsIntro";
            public const string VipCoins = "vipCoins";
            public const string FreeSpins = "freeSpins";
            public const string EliteCoins = "eliteCoins";
            public const string CoinOn = "coinOn";
            public const string CoinOff = "coinOff";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Rewards = "rewards";
            public const string Ribbon = "ribbon";
            public const string Reward = "reward";
            public const string Reward1 = "reward1";
            public const string Reward2 = "reward2";
            public const string Reward3 = "reward3";
            public const string Reward4 = "reward4";
            public const string Reward5 = "reward5";
            public const string Reward6 = "reward6";
            public const string Reward7 = "reward7";
            public const string Reward8 = "reward8";
            public const string Reward9 = "reward9";
            public const string BigReward1 = "bigReward1";
            public const string RibbonDefault = "ribbonDefault";
            public const string RibbonCustom = "ribbonCustom";
            public const string PersonalCoinOn = "personalCoinOn";
            public const string PersonalCoinOff = "personalCoinOff";
            public const string IntroStoreCoupon = "IntroStoreCoupon";
            public const string ExtraBenefits = "extraBenefits";
            public const string CutPrice = "cutPrice";
            public const string Down = "down";
            public const string Free = "free";
            public const string Dis = "dis";
            public const string OnePrice = "onePrice";
            public const string TwoPrice = "twoPrice";
            public const string Lock = "lock";
            public const string Unlock = "unlock";
            public const string Tap = "tap";
            public const string TransitionTop = "transitionTop";
            public const string BackTransitionTop = "backTransitionTop";
            public const string OffBoost = "offBoost";
            public const string OnBoost = "onBoost";
        }

    }
}
