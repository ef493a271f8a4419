/*
 * Drives a lucky-item reward popup whose visuals are split into many named state-machine nodes,
 * each switched by sending it a string event. InitializeComponents resolves every node from the
 * loaded scene object by id, each lookup scoped to a parent found on an earlier line. OnInitialize
 * then builds the star-state table, so both must have run before the other members are used.
 * Callers step the popup along with two kinds of calls: the void methods send an event and return
 * at once, while the Async methods post the event and return a Task the caller can await before
 * the next step. Some methods read the current state of the button or booster nodes to choose
 * which event to send, and the placeholder properties hand containers to outside code that mounts
 * its own content.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.LuckyItem
{
    /// <summary>
    /// The scene object loaded from this resource must contain every id that InitializeComponents
    /// looks up, nested under the same parents that the lookups use.
    /// </summary>
    [SceneResource("CollectiblesCommon/LuckyItemPopup/screen.object")]
    public class LuckyItemPopupUiControl : PopupV3Layout<bool>,
        IOddsHolderUiControl
        
    {
        /// <summary>
        /// Names of the state events the nodes below accept. The sender methods pass string
        /// literals with the same values rather than these constants, so renaming a state means
        /// changing both the literal and the constant.
        /// </summary>
        public static class States
        {
            public const string PopupOff = "popupOff";
            public const string PopupIntro = "popupIntro";
            public const string PopupStatic = "popupStatic";
            public const string HideStarCount = "hideStarCount";
            public const string ShowStarCount = "showStarCount";
            public const string CountOff = "countOff";
            public const string CountIntro = "countIntro";
            public const string CountStatic = "countStatic";
            public const string CountOutro = "countOutro";
            public const string SimpleItem = "simpleItem";
            public const string SimpleSpin = "simpleSpin";
            public const string SpecialSpin = "specialSpin";
            public const string HideBg = "hideBg";
            public const string CardHide = "cardHide";
            public const string CardIntro = "cardIntro";
            public const string CardSpecialIntro = "cardSpecialIntro";
            public const string CardStatic = "cardStatic";
            public const string CardOutro = "cardOutro";
            public const string CardSpecialOutro = "cardSpecialOutro";
            public const string SimpleItemState = "simpleItemState";
            public const string PowerItemState = "powerItemState";
            public const string ParticlesOff = "particlesOff";
            public const string ParticlesOn = "particlesOn";
            public const string On = "on";
            public const string Off = "off";

            /// <summary>
            /// Sent to the button nodes themselves (info, switch, claim, close) rather than to a
            /// states container.
            /// </summary>
            public const string Up = "up";
            public const string NoTxt = "noTxt";
            public const string ChangeRibbon = "changeRibbon";
            public const string CongratsTxt = "congratsTxt";
            public const string HideTopTxt = "hideTopTxt";
            public const string IntroTopTxt = "introTopTxt";
            public const string OutroTopTxt = "outroTopTxt";
            public const string HideStars = "hideStars";
            /// <summary>
            /// These values begin with a digit, so the constant names carry an N prefix while the
            /// values stay the raw event strings.
            /// </summary>
            public const string N1star = "1star";
            public const string N2stars = "2stars";
            public const string N3stars = "3stars";
            public const string N4stars = "4stars";
            public const string N5stars = "5stars";
            public const string N5FlyingStars = "5FlyingStars";
            public const string N4FlyingStars = "4FlyingStars";
            public const string N3FlyingStars = "3FlyingStars";
            public const string N2FlyingStars = "2FlyingStars";
            public const string N1FlyingStar = "1FlyingStar";
            public const string HideBooster = "hideBooster";
            public const string IntroBooster = "introBooster";
            public const string CenterBooster = "centerBooster";
            public const string GoToBooster = "goToBooster";
            public const string LeftBooster = "leftBooster";
            public const string OutroBooster = "outroBooster";
            public const string OutroLeftBooster = "outroLeftBooster";
            public const string HideColorBooster = "hideColorBooster";
            public const string RedBooster = "redBooster";
            public const string ChangeBooster = "changeBooster";
            public const string PurpleBooster = "purpleBooster";
            public const string HideFreeTxt = "hideFreeTxt";
            public const string IntroFreeTxt = "introFreeTxt";
            public const string StaticFreeTxt = "staticFreeTxt";
            public const string IntroPaidTxt = "introPaidTxt";
            public const string StaticPaidTxt = "staticPaidTxt";
            public const string HideBtn = "hideBtn";
            public const string ClaimIntro = "claimIntro";
            public const string SwitchIntro = "switchIntro";
            public const string DoubleBtnChange = "doubleBtnChange";
            public const string DoubleBtn = "doubleBtn";
            public const string HideSwitch = "hideSwitch";
            public const string ShowSwitch = "showSwitch";
            public const string TxtOff = "txtOff";
            public const string TxtSwitch = "txtSwitch";
            public const string TxtSwitchDynamic = "txtSwitchDynamic";
            public const string HideIdleAnim = "hideIdleAnim";
            public const string ShowIdleAnim = "showIdleAnim";
            public const string HideClaim = "hideClaim";
            public const string ShowClaim = "showClaim";

            public const string CardNameHide = "cardNameHide";
            public const string NameIntro = "nameIntro";
            public const string NameStatic = "nameStatic";
            public const string NameOutro = "nameOutro";
            public const string BadgeOff = "badgeOff";
            public const string BadgeIntro = "badgeIntro";
            public const string BadgeStatic = "badgeStatic";
            public const string BadgeOutro = "badgeOutro";
            public const string CloseOff = "closeOff";
            public const string CloseIntro = "closeIntro";
            public const string CloseStatic = "closeStatic";
            public const string CloseOutro = "closeOutro";
        }
        
        /// <summary>
        /// Senders indexed by star count. Slot 0 hides the stars and slots 1 to 5 show that many,
        /// so the array has six entries and SetStarState relies on this order.
        /// </summary>
        private Action[] _starsStates;

        /// <summary>
        /// Scene nodes filled in by InitializeComponents. Each ControlNode carries a state machine
        /// driven by the methods below. The ContainerNodes are mount points exposed through the
        /// properties. Text and button nodes are written to or subscribed to directly.
        /// </summary>
        protected ControlNode _popupStates;
        protected ContainerNode _coinsPanel;
        protected ContainerNode _bgPlaceholder;
        protected ControlNode _starsCountStates;
        protected ControlNode _cardBackgroundStates;
        protected ControlNode _cardStates;
        protected ControlNode _infoStates;
        protected ContainerNode _ribbonPlaceholder;
        protected ControlNode _ribbonStates;
        protected ControlNode _ribbonTxtStates;
        protected ControlNode _cardStarStates;
        protected ControlNode _boosterAnimStates;
        protected ControlNode _btnStates;
        protected ControlNode _cardNameStates;
        protected ControlNode _badgeStates;
        protected ControlNode _closeBtnStates;
        protected ContainerNode _tooltipHolder;
        protected ContainerNode _oddsDisclosureHolder;
        protected BitmapTextNode _starTxt;
        protected ControlNode _countBubbleStates;
        protected ControlNode _placeholderStates;
        protected ButtonNode _infoBtn;
        protected BitmapTextNode _topTxt;
        protected ControlNode _boosterColorStates;
        protected ContainerNode _frameHolder;
        protected ControlNode _switchBtnStates;
        protected ControlNode _claimBtnStates;
        protected MultilineBitmapTextNode _cardNameTxt;
        protected ButtonNode _closeBtn;
        protected BitmapTextNode _bubbleTxt;
        protected ControlNode _backParticlesState;
        protected ContainerNode _simpleItemPlaceholder;
        protected ContainerNode _powerItemPlaceholder;
        protected SpriteNode _infoBtninfoBtn;
        protected ControlNode _freeTxtStates;
        protected ControlNode _paidTxtStates;
        protected ButtonNode _switchBtn;
        protected ButtonNode _claimBtn;
        protected ContainerNode _closeBtnPlaceholder;
        protected BitmapTextNode _freeTxt;
        protected BitmapTextNode _paidTxt;
        protected ContainerNode _simpleSwitchBtnPlaceholder;
        protected ControlNode _simpleBtnTxtStates;
        protected ContainerNode _simpleClaimBtnPlaceholder;
        /// <summary>
        /// Both idle-animation nodes have the scene id idleAnimStates; they are told apart only by
        /// which button they are looked up under.
        /// </summary>
        protected ControlNode _switchBtnidleAnimStates;
        protected ControlNode _claimBtnidleAnimStates;
        protected BitmapTextNode _simpleSwitchBtnTxt;
        protected MultilineBitmapTextNode _switchBtnAmount;

        /// <summary>
        /// A subscription goes straight onto the claim button's Clicked event, so no handler list
        /// is kept here. Subscribing before InitializeComponents has set _claimBtn throws a
        /// NullReferenceException, and removing a handler needs the same delegate instance that was
        /// added.
        /// </summary>
        public event Action ClaimClicked
        {
            add { _claimBtn.Clicked += value; }
            remove { _claimBtn.Clicked -= value; }
        }

        /// <summary>
        /// Same forwarding as ClaimClicked, onto the switch button.
        /// </summary>
        public event Action SwitchClicked
        {
            add { _switchBtn.Clicked += value; }
            remove { _switchBtn.Clicked -= value; }
        }

        /// <summary>
        /// Same forwarding, onto the info button found inside _infoStates.
        /// </summary>
        public event Action InfoClicked
        {
            add { _infoBtn.Clicked += value; }
            remove { _infoBtn.Clicked -= value; }
        }

        /// <summary>
        /// Same forwarding, onto the close button found inside _closeBtnStates.
        /// </summary>
        public event Action CloseClicked
        {
            add { _closeBtn.Clicked += value; }
            remove { _closeBtn.Clicked -= value; }
        }

        /// <summary>
        /// These properties return the resolved containers so outside code can mount its own
        /// content. They are null until InitializeComponents has run.
        /// </summary>
        public ContainerNode BackgroundPlaceholder => _bgPlaceholder;

        public ContainerNode CloseButtonPlaceholder => _closeBtnPlaceholder;

        public ContainerNode TooltipPlaceholder => _tooltipHolder;

        public ContainerNode RibbonPlaceholder => _ribbonPlaceholder;

        public ContainerNode SimpleCardContainer => _simpleItemPlaceholder;

        public ContainerNode PowerCardContainer => _powerItemPlaceholder;

        public ContainerNode FramePlaceholder => _frameHolder;

        /// <summary>
        /// This and SwitchButtonPlaceholder are containers nested inside the claim and switch
        /// buttons, not the buttons' states nodes.
        /// </summary>
        public ContainerNode ClaimButtonPlaceholder => _simpleClaimBtnPlaceholder;

        public ContainerNode SwitchButtonPlaceholder => _simpleSwitchBtnPlaceholder;

        public ContainerNode CoinsPlaceholder => _coinsPanel;

        public ContainerNode OddsDisclosureHolder => _oddsDisclosureHolder;

        public LuckyItemPopupUiControl(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Runs the base initialisation first, then builds the star table. The method groups bind
        /// to this instance, so each entry sends to whatever _cardStarStates holds at the time it
        /// is called.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            _starsStates = new Action[] { CardStarStates_HideStars, CardStarStates_1star, CardStarStates_2stars, CardStarStates_3stars, CardStarStates_4stars, CardStarStates_5stars };
        }
        
        /// <summary>
        /// Sends popupIntro only; it does not wait and does not touch any child node.
        /// </summary>
        public void ShowPopup()
        {
            PopupStates_PopupIntro();
        }
        
        public void ShowCardName()
        {
            CardNameStates_NameIntro();
        }

        public void HideCardName()
        {
            CardNameStates_CardNameHide();
        }

        public void ShowStarsCount()
        {
            StarsCountStates_ShowStarCount();
        }

        /// <summary>
        /// count picks the slot: 0 sends hideStars, 3 sends 3stars. Values below 0 or above 5 throw
        /// IndexOutOfRangeException, and calling before OnInitialize throws NullReferenceException
        /// because the table is still null.
        /// </summary>
        public void SetStarState(int count)
        {
            _starsStates[count]();
        }

        /// <summary>
        /// Writes only the number. Which star visuals show is set separately by SetStarState, so
        /// the two disagree if callers pass them different counts.
        /// </summary>
        public void SetStarCount(int count)
        {
            _starTxt.TextRenderer.Text = count.ToString();
        }

        public void SetCardName(string name)
        {
            _cardNameTxt.TextRenderer.Text = name;
        }

        /// <summary>
        /// A multiplier of 3 shows x3. There is no range check, so 0 or a negative value is
        /// displayed as given, for example x0 or x-2.
        /// </summary>
        public void SetMultiplier(int multiplier)
        {
            _bubbleTxt.TextRenderer.Text = $"x{multiplier}";
        }

        /// <summary>
        /// Swaps the ribbon's top text with an animation: play the outro of the current text,
        /// choose the new text, then play the intro. Repeated calls with the same pair alternate
        /// between the two strings.
        /// </summary>
        public async Task SetPurpleRibbonTextAsync(string firstText, string secondText, CancellationToken token)
        {
            // A token already cancelled on entry leaves the text and the ribbon node untouched.
            if (token.IsCancellationRequested)
            {
                return;
            }
            
            // The outro only plays when some text is showing. When the text is empty, for example
            // after RemovePurpleRibbonText, the method goes straight to choosing and introducing
            // the new text.
            if (!string.IsNullOrEmpty(_topTxt.TextRenderer.Text))
            {
                await OutroRibbonTextAsync(token);
            }
            
            // The text is read after the outro has been awaited. Example: text A, first A, second
            // B gives B; on the next call B does not equal A, so it gives A again. A null, empty
            // or whitespace secondText always yields firstText.
            _topTxt.TextRenderer.Text = _topTxt.TextRenderer.Text == firstText
                                        && !string.IsNullOrWhiteSpace(secondText)
                                            ? secondText
                                            : firstText;
            // The intro is posted after the text is set, so the new text is the one that animates
            // in.
            await IntroRibbonTextAsync(token);
        }

        /// <summary>
        /// Clears the text without any animation. The next SetPurpleRibbonTextAsync then skips its
        /// outro and shows firstText, unless firstText is itself empty.
        /// </summary>
        public void RemovePurpleRibbonText()
        {
            _topTxt.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// Uses the same x prefix as SetMultiplier: 2 attempts shows x2.
        /// </summary>
        public void SetFreeAttemptsNumber(int attempts)
        {
            _freeTxt.TextRenderer.Text = $"x{attempts}";
        }

        /// <summary>
        /// Same format as SetFreeAttemptsNumber, written to the paid text node.
        /// </summary>
        public void SetPaidAttemptsNumber(int attempts)
        {
            _paidTxt.TextRenderer.Text = $"x{attempts}";
        }

        public void SetSwitchButtonText(string text)
        {
            _simpleSwitchBtnTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// The price string is shown exactly as passed; any currency formatting is left to the
        /// caller.
        /// </summary>
        public void SetSwitchButtonPrice(string price)
        {
            _switchBtnAmount.TextRenderer.Text = price;
        }

        /// <summary>
        /// Switches only the switch button's text layout (txtSwitch). Booster colour is changed
        /// separately by SetBoosterFreeState.
        /// </summary>
        public void SetSwitchButtonFreeState()
        {
            SimpleBtnTxtStates_TxtSwitch();
        }

        /// <summary>
        /// Selects the txtSwitchDynamic text layout. The price shown in it comes from
        /// SetSwitchButtonPrice.
        /// </summary>
        public void SetSwitchButtonPaidState()
        {
            SimpleBtnTxtStates_TxtSwitchDynamic();
        }

        /// <summary>
        /// Sends four events back to back without waiting: the card goes straight to static, the
        /// background to simpleItem, the placeholder selects the simple item container, and the
        /// back particles switch off.
        /// </summary>
        public void SetSimpleItemState()
        {
            CardStates_CardStatic();
            CardBackgroundStates_SimpleItem();
            PlaceholderStates_SimpleItemState();
            BackParticlesState_ParticlesOff();
        }

        /// <summary>
        /// Differs from SetSimpleItemState only in the placeholder state and in turning the
        /// particles on. The card background still receives simpleItem.
        /// </summary>
        public void SetPowerItemState()
        {
            CardStates_CardStatic();
            CardBackgroundStates_SimpleItem();
            PlaceholderStates_PowerItemState();
            BackParticlesState_ParticlesOn();
        }

        /// <summary>
        /// Sends redBooster whatever the current colour state is, with no guard.
        /// </summary>
        public void SetBoosterFreeState()
        {
            BoosterColorStates_RedBooster();
        }

        /// <summary>
        /// Only the purpleBooster state is checked. Any other state, including redBooster,
        /// hideColorBooster, or changeBooster itself, gets changeBooster sent again.
        /// </summary>
        public void SetBoosterPaidState()
        {
            if (_boosterColorStates.IsInState("purpleBooster"))
            {
                return;
            }

            BoosterColorStates_ChangeBooster();
        }

        /// <summary>
        /// The booster's position follows the button layout. With _btnStates in doubleBtn, the
        /// booster moves to the left slot via goToBooster; otherwise it enters centred via
        /// introBooster. Each branch returns early when the booster already reports the state it
        /// checks, so a repeated call sends nothing, while a hidden booster or one in any other
        /// state receives the event.
        /// </summary>
        public void IntroBooster()
        {
            if (_btnStates.IsInState("doubleBtn"))
            {
                if (_boosterAnimStates.IsInState("leftBooster"))
                {
                    return;
                }

                BoosterAnimStates_GoToBooster();
            }
            else
            {
                if (_boosterAnimStates.IsInState("centerBooster"))
                {
                    return;
                }

                BoosterAnimStates_IntroBooster();
            }
        }

        public void ShowInfoButton()
        {
            InfoStates_On();
        }

        public void ShowNewBadge()
        {
            BadgeStates_BadgeIntro();
        }

        public void HideNewBadge()
        {
            BadgeStates_BadgeOff();
        }

        /// <summary>
        /// Sends noTxt synchronously; it is the instant counterpart to the awaited
        /// ShowCongratsTxtAsync.
        /// </summary>
        public void HideCongratsTxt()
        {
            RibbonStates_NoTxt();
        }

        /// <summary>
        /// Hides at once, with no outro, only when the booster is in leftBooster or
        /// outroLeftBooster. A centred booster is left as it is.
        /// </summary>
        public void HideBoosterIfLeft()
        {
            if (_boosterAnimStates.IsInState("leftBooster") || _boosterAnimStates.IsInState("outroLeftBooster"))
            {
                BoosterAnimStates_HideBooster();
            }
        }

        public void ShowCloseButton()
        {
            CloseBtnStates_CloseIntro();
        }

        public void HideCloseButton()
        {
            CloseBtnStates_CloseOff();
        }

        /// <summary>
        /// Only plays the bubble intro; the multiplier text comes from SetMultiplier.
        /// </summary>
        public void ShowBubble()
        {
            CountBubbleStates_CountIntro();
        }

        /// <summary>
        /// Jumps straight to the static free text. FreeRibbonExplosionAsync is the awaited version
        /// that posts the intro instead.
        /// </summary>
        public void ShowFreeText()
        {
            FreeTxtStates_StaticFreeTxt();
        }

        public void ShowPaidText()
        {
            PaidTxtStates_StaticPaidTxt();
        }

        /// <summary>
        /// A booster already in hideBooster gets nothing. From centerBooster it awaits
        /// outroBooster, and from leftBooster it awaits outroLeftBooster. In any other state, such
        /// as mid goToBooster, no outro plays. Every case except hideBooster ends by sending
        /// hideBooster.
        /// </summary>
        public async Task OutroBoosterAsync(CancellationToken cancellationToken)
        {
            if (!_boosterAnimStates.IsInState("hideBooster"))
            {
                if (_boosterAnimStates.IsInState("centerBooster"))
                {
                    await _boosterAnimStates.PostStateMachineEventAsync("outroBooster", cancellationToken);
                }
                else if (_boosterAnimStates.IsInState("leftBooster"))
                {
                    await _boosterAnimStates.PostStateMachineEventAsync("outroLeftBooster", cancellationToken);
                }

                // Sent after the awaited outro, so the hide follows the outro rather than starting
                // alongside it.
                BoosterAnimStates_HideBooster();
            }
        }


        // FSM interface
        public Task ClaimIntroAsync(
            CancellationToken cancellationToken)
        {
            // Awaitable counterpart of BtnStates_ClaimIntro. It posts the same event through
            // PostStateMachineEventAsync so the caller can await it and pass a cancellation token.
            return _btnStates.PostStateMachineEventAsync("claimIntro", cancellationToken);
        }

        public Task SwitchIntroAsync(
            CancellationToken cancellationToken)
        {
            // Awaitable counterpart of BtnStates_SwitchIntro.
            return _btnStates.PostStateMachineEventAsync("switchIntro", cancellationToken);
        }
        
        /// <summary>
        /// Awaits the button change first, then sends goToBooster without waiting. Unlike
        /// IntroBooster, it does not check whether the booster is already in leftBooster.
        /// </summary>
        public async Task GoDoubleButtonWithGoToBoosterAsync(
            CancellationToken cancellationToken)
        {
            await _btnStates.PostStateMachineEventAsync("doubleBtnChange", cancellationToken);
            BoosterAnimStates_GoToBooster();
        }

        /// <summary>
        /// The same button change as above, without touching the booster node.
        /// </summary>
        public Task GoDoubleButtonAsync(
            CancellationToken cancellationToken)
        {
            return _btnStates.PostStateMachineEventAsync("doubleBtnChange", cancellationToken);
        }

        /// <summary>
        /// SetPurpleRibbonTextAsync awaits this after writing the new text.
        /// </summary>
        public Task IntroRibbonTextAsync(
            CancellationToken cancellationToken)
        {
            return _ribbonTxtStates.PostStateMachineEventAsync("introTopTxt", cancellationToken);
        }

        /// <summary>
        /// SetPurpleRibbonTextAsync awaits this before replacing a non-empty text.
        /// </summary>
        public Task OutroRibbonTextAsync(
            CancellationToken cancellationToken)
        {
            return _ribbonTxtStates.PostStateMachineEventAsync("outroTopTxt", cancellationToken);
        }

        /// <summary>
        /// Posts changeRibbon on the ribbon node itself, not on the ribbon text node.
        /// </summary>
        public Task IntroGoldRibbonAsync(
            CancellationToken cancellationToken)
        {
            return _ribbonStates.PostStateMachineEventAsync("changeRibbon", cancellationToken);
        }

        /// <summary>
        /// Regular card intro on _cardStates. NewCardIntroAsync posts the special variant on the
        /// same node.
        /// </summary>
        public Task CardIntroAsync(
            CancellationToken cancellationToken)
        {
            return _cardStates.PostStateMachineEventAsync("cardIntro", cancellationToken);
        }

        public Task NewCardIntroAsync(
            CancellationToken cancellationToken)
        {
            // Pairs with OutroSpecialCardAsync, as CardIntroAsync pairs with OutroCardAsync.
            return _cardStates.PostStateMachineEventAsync("cardSpecialIntro", cancellationToken);
        }

        public Task ShowCongratsTxtAsync(
            CancellationToken cancellationToken)
        {
            // Posts congratsTxt on _ribbonStates. HideCongratsTxt sends noTxt to the same node.
            return _ribbonStates.PostStateMachineEventAsync("congratsTxt", cancellationToken);
        }

        public Task SimpleSpinCardAsync(
            CancellationToken cancellationToken)
        {
            // Spins run on the card background node, while the intros and outros run on
            // _cardStates.
            return _cardBackgroundStates.PostStateMachineEventAsync("simpleSpin", cancellationToken);
        }

        public Task SpecialSpinCardAsync(
            CancellationToken cancellationToken)
        {
            return _cardBackgroundStates.PostStateMachineEventAsync("specialSpin", cancellationToken);
        }

        /// <summary>
        /// Regular card outro; the special-card outro is OutroSpecialCardAsync.
        /// </summary>
        public Task OutroCardAsync(
            CancellationToken cancellationToken)
        {
            return _cardStates.PostStateMachineEventAsync("cardOutro", cancellationToken);
        }

        public Task OutroSpecialCardAsync(
            CancellationToken cancellationToken)
        {
            return _cardStates.PostStateMachineEventAsync("cardSpecialOutro", cancellationToken);
        }

        /// <summary>
        /// Plays the count bubble's outro and calls onMultiplyStarExplosionStart when the bubble
        /// node raises multiplyStarExplosionStart. This lets the caller react partway through the
        /// animation instead of only when the returned Task completes.
        /// </summary>
        public Task MultiplyStarsAsync(
            Action onMultiplyStarExplosionStart,
            CancellationToken cancellationToken)
        {
            // The filter is added before the event is posted, so it is already in place if
            // multiplyStarExplosionStart is raised during that transition.
            _countBubbleStates.AddFilterOnce("multiplyStarExplosionStart", () =>
            {
                // The token is checked again inside the callback, so cancelling after the post has
                // started stops the caller's action from running when the event arrives.
                if (!cancellationToken.IsCancellationRequested)
                {
                    onMultiplyStarExplosionStart();
                }
            });
            return _countBubbleStates.PostStateMachineEventAsync("countOutro", cancellationToken);
        }

        /// <summary>
        /// Posts introFreeTxt on the free text node, which lies inside the booster colour node;
        /// ShowFreeText is the instant version.
        /// </summary>
        public Task FreeRibbonExplosionAsync(
            CancellationToken cancellationToken)
        {
            return _freeTxtStates.PostStateMachineEventAsync("introFreeTxt", cancellationToken);
        }

        /// <summary>
        /// Same as FreeRibbonExplosionAsync, on the paid text node.
        /// </summary>
        public Task PaidRibbonExplosionAsync(
            CancellationToken cancellationToken)
        {
            return _paidTxtStates.PostStateMachineEventAsync("introPaidTxt", cancellationToken);
        }

        /// <summary>
        /// Registers a callback for sparesStarExplosionStart on the card star node, then posts the
        /// flying-star event chosen by index and awaits it.
        /// </summary>
        public async Task MoveStarsAsync(
            Action onSparesStarExplosionStart,
            int index,
            CancellationToken cancellationToken)
        {
            // Added before the post so it is in place during the flying-star transition.
            // Cancellation is checked when the event arrives, as in MultiplyStarsAsync.
            _cardStarStates.AddFilterOnce("sparesStarExplosionStart", () =>
            {
                if (!cancellationToken.IsCancellationRequested)
                {
                    onSparesStarExplosionStart();
                }
            });

            // index 1 sends 1FlyingStar and 3 sends 3FlyingStars. Any value outside 1 to 5, such
            // as 0 or 6, posts nothing and the method completes at once, although the filter above
            // has still been added to _cardStarStates; RemoveEventFilters clears it.
            switch (index)
            {
                case 1:
                    await _cardStarStates.PostStateMachineEventAsync("1FlyingStar", cancellationToken);
                    break;
                case 2:
                    await _cardStarStates.PostStateMachineEventAsync("2FlyingStars", cancellationToken);
                    break;
                case 3:
                    await _cardStarStates.PostStateMachineEventAsync("3FlyingStars", cancellationToken);
                    break;
                case 4:
                    await _cardStarStates.PostStateMachineEventAsync("4FlyingStars", cancellationToken);
                    break;
                case 5:
                    await _cardStarStates.PostStateMachineEventAsync("5FlyingStars", cancellationToken);
                    break;
            }
        }

        /// <summary>
        /// Clears every filter on the card star and count bubble nodes, not only those added by
        /// MoveStarsAsync and MultiplyStarsAsync.
        /// </summary>
        public void RemoveEventFilters()
        {
            // Before InitializeComponents the node is null. The ?. chain then yields null, and
            // null > 0 is false, so Clear is never reached.
            if (_cardStarStates?.EventFilters?.Count > 0)
            {
                _cardStarStates.EventFilters.Clear();
            }

            if (_countBubbleStates?.EventFilters?.Count > 0)
            {
                _countBubbleStates.EventFilters.Clear();
            }
        }

        /// <summary>
        /// Returns true regardless of which state the popup is in.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }
        
        /// <summary>
        /// Sends one event straight to the node's state machine and returns without waiting. The
        /// other sender methods below work the same way on their own nodes. _popupStates is the
        /// root that every other node is looked up under.
        /// </summary>
        public void PopupStates_PopupOff()
        {
            _popupStates.StateMachine.SendEvent("popupOff");
        }

        public void PopupStates_PopupIntro()
        {
            _popupStates.StateMachine.SendEvent("popupIntro");
        }

        public void PopupStates_PopupStatic()
        {
            _popupStates.StateMachine.SendEvent("popupStatic");
        }

        /// <summary>
        /// The star count node contains _starTxt and the count bubble node.
        /// </summary>
        public void StarsCountStates_HideStarCount()
        {
            _starsCountStates.StateMachine.SendEvent("hideStarCount");
        }

        public void StarsCountStates_ShowStarCount()
        {
            _starsCountStates.StateMachine.SendEvent("showStarCount");
        }

        /// <summary>
        /// CountBubbleStates_CountOutro sends the same event that MultiplyStarsAsync posts, but
        /// registers no explosion callback.
        /// </summary>
        public void CountBubbleStates_CountOff()
        {
            _countBubbleStates.StateMachine.SendEvent("countOff");
        }

        public void CountBubbleStates_CountIntro()
        {
            _countBubbleStates.StateMachine.SendEvent("countIntro");
        }

        public void CountBubbleStates_CountStatic()
        {
            _countBubbleStates.StateMachine.SendEvent("countStatic");
        }

        public void CountBubbleStates_CountOutro()
        {
            _countBubbleStates.StateMachine.SendEvent("countOutro");
        }

        /// <summary>
        /// The spin senders here are the instant versions of SimpleSpinCardAsync and
        /// SpecialSpinCardAsync.
        /// </summary>
        public void CardBackgroundStates_SimpleItem()
        {
            _cardBackgroundStates.StateMachine.SendEvent("simpleItem");
        }

        public void CardBackgroundStates_SimpleSpin()
        {
            _cardBackgroundStates.StateMachine.SendEvent("simpleSpin");
        }

        public void CardBackgroundStates_SpecialSpin()
        {
            _cardBackgroundStates.StateMachine.SendEvent("specialSpin");
        }

        public void CardBackgroundStates_HideBg()
        {
            _cardBackgroundStates.StateMachine.SendEvent("hideBg");
        }

        /// <summary>
        /// _cardStates contains _placeholderStates, which in turn holds the simple and power item
        /// containers.
        /// </summary>
        public void CardStates_CardHide()
        {
            _cardStates.StateMachine.SendEvent("cardHide");
        }

        public void CardStates_CardIntro()
        {
            _cardStates.StateMachine.SendEvent("cardIntro");
        }

        public void CardStates_CardSpecialIntro()
        {
            _cardStates.StateMachine.SendEvent("cardSpecialIntro");
        }

        public void CardStates_CardStatic()
        {
            _cardStates.StateMachine.SendEvent("cardStatic");
        }

        public void CardStates_CardOutro()
        {
            _cardStates.StateMachine.SendEvent("cardOutro");
        }

        public void CardStates_CardSpecialOutro()
        {
            _cardStates.StateMachine.SendEvent("cardSpecialOutro");
        }

        /// <summary>
        /// Selects which item container is in use; SetSimpleItemState and SetPowerItemState call
        /// these.
        /// </summary>
        public void PlaceholderStates_SimpleItemState()
        {
            _placeholderStates.StateMachine.SendEvent("simpleItemState");
        }

        public void PlaceholderStates_PowerItemState()
        {
            _placeholderStates.StateMachine.SendEvent("powerItemState");
        }

        public void BackParticlesState_ParticlesOff()
        {
            _backParticlesState.StateMachine.SendEvent("particlesOff");
        }

        public void BackParticlesState_ParticlesOn()
        {
            _backParticlesState.StateMachine.SendEvent("particlesOn");
        }

        /// <summary>
        /// _infoStates is the parent of _infoBtn; ShowInfoButton sends on.
        /// </summary>
        public void InfoStates_On()
        {
            _infoStates.StateMachine.SendEvent("on");
        }

        public void InfoStates_Off()
        {
            _infoStates.StateMachine.SendEvent("off");
        }

        /// <summary>
        /// Sent to the button node itself. SwitchBtn_Up, ClaimBtn_Up and CloseBtn_Up do the same
        /// for their buttons.
        /// </summary>
        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent("up");
        }

        public void RibbonStates_NoTxt()
        {
            _ribbonStates.StateMachine.SendEvent("noTxt");
        }

        public void RibbonStates_ChangeRibbon()
        {
            _ribbonStates.StateMachine.SendEvent("changeRibbon");
        }

        public void RibbonStates_CongratsTxt()
        {
            _ribbonStates.StateMachine.SendEvent("congratsTxt");
        }

        /// <summary>
        /// These send ribbon text states directly and skip the text choice made in
        /// SetPurpleRibbonTextAsync.
        /// </summary>
        public void RibbonTxtStates_HideTopTxt()
        {
            _ribbonTxtStates.StateMachine.SendEvent("hideTopTxt");
        }

        public void RibbonTxtStates_IntroTopTxt()
        {
            _ribbonTxtStates.StateMachine.SendEvent("introTopTxt");
        }

        public void RibbonTxtStates_OutroTopTxt()
        {
            _ribbonTxtStates.StateMachine.SendEvent("outroTopTxt");
        }

        /// <summary>
        /// These six senders make up the _starsStates table, in index order from 0 to 5.
        /// </summary>
        public void CardStarStates_HideStars()
        {
            _cardStarStates.StateMachine.SendEvent("hideStars");
        }

        public void CardStarStates_1star()
        {
            _cardStarStates.StateMachine.SendEvent("1star");
        }

        public void CardStarStates_2stars()
        {
            _cardStarStates.StateMachine.SendEvent("2stars");
        }

        public void CardStarStates_3stars()
        {
            _cardStarStates.StateMachine.SendEvent("3stars");
        }

        public void CardStarStates_4stars()
        {
            _cardStarStates.StateMachine.SendEvent("4stars");
        }

        public void CardStarStates_5stars()
        {
            _cardStarStates.StateMachine.SendEvent("5stars");
        }

        /// <summary>
        /// Sending these directly registers no sparesStarExplosionStart callback, unlike
        /// MoveStarsAsync.
        /// </summary>
        public void CardStarStates_5FlyingStars()
        {
            _cardStarStates.StateMachine.SendEvent("5FlyingStars");
        }

        public void CardStarStates_4FlyingStars()
        {
            _cardStarStates.StateMachine.SendEvent("4FlyingStars");
        }

        public void CardStarStates_3FlyingStars()
        {
            _cardStarStates.StateMachine.SendEvent("3FlyingStars");
        }

        public void CardStarStates_2FlyingStars()
        {
            _cardStarStates.StateMachine.SendEvent("2FlyingStars");
        }

        public void CardStarStates_1FlyingStar()
        {
            _cardStarStates.StateMachine.SendEvent("1FlyingStar");
        }

        /// <summary>
        /// Sending these directly bypasses the state checks in IntroBooster, HideBoosterIfLeft and
        /// OutroBoosterAsync.
        /// </summary>
        public void BoosterAnimStates_HideBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("hideBooster");
        }

        public void BoosterAnimStates_IntroBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("introBooster");
        }

        public void BoosterAnimStates_CenterBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("centerBooster");
        }

        public void BoosterAnimStates_GoToBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("goToBooster");
        }

        public void BoosterAnimStates_LeftBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("leftBooster");
        }

        public void BoosterAnimStates_OutroBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("outroBooster");
        }

        public void BoosterAnimStates_OutroLeftBooster()
        {
            _boosterAnimStates.StateMachine.SendEvent("outroLeftBooster");
        }

        /// <summary>
        /// The colour node contains the free and paid text nodes; SetBoosterFreeState and
        /// SetBoosterPaidState drive it.
        /// </summary>
        public void BoosterColorStates_HideColorBooster()
        {
            _boosterColorStates.StateMachine.SendEvent("hideColorBooster");
        }

        public void BoosterColorStates_RedBooster()
        {
            _boosterColorStates.StateMachine.SendEvent("redBooster");
        }

        public void BoosterColorStates_ChangeBooster()
        {
            _boosterColorStates.StateMachine.SendEvent("changeBooster");
        }

        public void BoosterColorStates_PurpleBooster()
        {
            _boosterColorStates.StateMachine.SendEvent("purpleBooster");
        }

        /// <summary>
        /// Instant free-text states; FreeRibbonExplosionAsync posts the intro event.
        /// </summary>
        public void FreeTxtStates_HideFreeTxt()
        {
            _freeTxtStates.StateMachine.SendEvent("hideFreeTxt");
        }

        public void FreeTxtStates_IntroFreeTxt()
        {
            _freeTxtStates.StateMachine.SendEvent("introFreeTxt");
        }

        public void FreeTxtStates_StaticFreeTxt()
        {
            _freeTxtStates.StateMachine.SendEvent("staticFreeTxt");
        }

        public void PaidTxtStates_HideFreeTxt()
        {
            _paidTxtStates.StateMachine.SendEvent("hideFreeTxt");
        }

        public void PaidTxtStates_IntroPaidTxt()
        {
            _paidTxtStates.StateMachine.SendEvent("introPaidTxt");
        }

        public void PaidTxtStates_StaticPaidTxt()
        {
            _paidTxtStates.StateMachine.SendEvent("staticPaidTxt");
        }

        /// <summary>
        /// _btnStates holds the switch and claim button nodes and the frame holder. IntroBooster
        /// reads its doubleBtn state to place the booster.
        /// </summary>
        public void BtnStates_HideBtn()
        {
            _btnStates.StateMachine.SendEvent("hideBtn");
        }

        public void BtnStates_ClaimIntro()
        {
            _btnStates.StateMachine.SendEvent("claimIntro");
        }

        public void BtnStates_SwitchIntro()
        {
            _btnStates.StateMachine.SendEvent("switchIntro");
        }

        public void BtnStates_DoubleBtnChange()
        {
            _btnStates.StateMachine.SendEvent("doubleBtnChange");
        }

        public void BtnStates_DoubleBtn()
        {
            _btnStates.StateMachine.SendEvent("doubleBtn");
        }

        /// <summary>
        /// The switch button's own states node, which sits inside _btnStates.
        /// </summary>
        public void SwitchBtnStates_HideSwitch()
        {
            _switchBtnStates.StateMachine.SendEvent("hideSwitch");
        }

        public void SwitchBtnStates_ShowSwitch()
        {
            _switchBtnStates.StateMachine.SendEvent("showSwitch");
        }

        public void SwitchBtn_Up()
        {
            _switchBtn.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Text layouts inside the switch button, used by SetSwitchButtonFreeState and
        /// SetSwitchButtonPaidState.
        /// </summary>
        public void SimpleBtnTxtStates_TxtOff()
        {
            _simpleBtnTxtStates.StateMachine.SendEvent("txtOff");
        }

        public void SimpleBtnTxtStates_TxtSwitch()
        {
            _simpleBtnTxtStates.StateMachine.SendEvent("txtSwitch");
        }

        public void SimpleBtnTxtStates_TxtSwitchDynamic()
        {
            _simpleBtnTxtStates.StateMachine.SendEvent("txtSwitchDynamic");
        }

        /// <summary>
        /// The switch and claim idle nodes share event names but are separate nodes, each found
        /// under its own button.
        /// </summary>
        public void SwitchBtnidleAnimStates_HideIdleAnim()
        {
            _switchBtnidleAnimStates.StateMachine.SendEvent("hideIdleAnim");
        }

        public void SwitchBtnidleAnimStates_ShowIdleAnim()
        {
            _switchBtnidleAnimStates.StateMachine.SendEvent("showIdleAnim");
        }

        /// <summary>
        /// The claim button's own states node, which sits inside _btnStates.
        /// </summary>
        public void ClaimBtnStates_HideClaim()
        {
            _claimBtnStates.StateMachine.SendEvent("hideClaim");
        }

        public void ClaimBtnStates_ShowClaim()
        {
            _claimBtnStates.StateMachine.SendEvent("showClaim");
        }

        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent("up");
        }

        public void ClaimBtnidleAnimStates_HideIdleAnim()
        {
            _claimBtnidleAnimStates.StateMachine.SendEvent("hideIdleAnim");
        }

        public void ClaimBtnidleAnimStates_ShowIdleAnim()
        {
            _claimBtnidleAnimStates.StateMachine.SendEvent("showIdleAnim");
        }

        /// <summary>
        /// ShowCardName and HideCardName wrap nameIntro and cardNameHide from this group.
        /// </summary>
        public void CardNameStates_CardNameHide()
        {
            _cardNameStates.StateMachine.SendEvent("cardNameHide");
        }

        public void CardNameStates_NameIntro()
        {
            _cardNameStates.StateMachine.SendEvent("nameIntro");
        }

        public void CardNameStates_NameStatic()
        {
            _cardNameStates.StateMachine.SendEvent("nameStatic");
        }

        public void CardNameStates_NameOutro()
        {
            _cardNameStates.StateMachine.SendEvent("nameOutro");
        }

        /// <summary>
        /// ShowNewBadge and HideNewBadge wrap badgeIntro and badgeOff.
        /// </summary>
        public void BadgeStates_BadgeOff()
        {
            _badgeStates.StateMachine.SendEvent("badgeOff");
        }

        public void BadgeStates_BadgeIntro()
        {
            _badgeStates.StateMachine.SendEvent("badgeIntro");
        }

        public void BadgeStates_BadgeStatic()
        {
            _badgeStates.StateMachine.SendEvent("badgeStatic");
        }

        public void BadgeStates_BadgeOutro()
        {
            _badgeStates.StateMachine.SendEvent("badgeOutro");
        }
        
        /// <summary>
        /// ShowCloseButton and HideCloseButton wrap closeIntro and closeOff.
        /// </summary>
        public void CloseBtnStates_CloseOff()
        {
            _closeBtnStates.StateMachine.SendEvent("closeOff");
        }

        public void CloseBtnStates_CloseIntro()
        {
            _closeBtnStates.StateMachine.SendEvent("closeIntro");
        }

        public void CloseBtnStates_CloseStatic()
        {
            _closeBtnStates.StateMachine.SendEvent("closeStatic");
        }

        public void CloseBtnStates_CloseOutro()
        {
            _closeBtnStates.StateMachine.SendEvent("closeOutro");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }


        /// <summary>
        /// Resolves the nodes top-down: each FindById searches under a node set on an earlier line,
        /// so a line must stay below the line that sets its parent. The id strings must match the
        /// scene exactly.
        /// </summary>
        protected override void InitializeComponents()
        {
            // The only lookup made on _sceneObject directly; everything else is found beneath this
            // root.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _coinsPanel = _popupStates.FindById<ContainerNode>("coinsPanel");
            _bgPlaceholder = _popupStates.FindById<ContainerNode>("bgPlaceholder");
            _starsCountStates = _popupStates.FindById<ControlNode>("starsCountStates");
            _cardBackgroundStates = _popupStates.FindById<ControlNode>("cardBackgroundStates");
            _cardStates = _popupStates.FindById<ControlNode>("cardStates");
            _infoStates = _popupStates.FindById<ControlNode>("infoStates");
            _ribbonPlaceholder = _popupStates.FindById<ContainerNode>("ribbonPlaceholder");
            _ribbonStates = _popupStates.FindById<ControlNode>("ribbonStates");
            _ribbonTxtStates = _popupStates.FindById<ControlNode>("ribbonTxtStates");
            _cardStarStates = _popupStates.FindById<ControlNode>("cardStarStates");
            _boosterAnimStates = _popupStates.FindById<ControlNode>("boosterAnimStates");
            _btnStates = _popupStates.FindById<ControlNode>("btnStates");
            _cardNameStates = _popupStates.FindById<ControlNode>("cardNameStates");
            _badgeStates = _popupStates.FindById<ControlNode>("badgeStates");
            _closeBtnStates = _popupStates.FindById<ControlNode>("closeBtnStates");
            _tooltipHolder = _popupStates.FindById<ContainerNode>("tooltipHolder");
            _oddsDisclosureHolder = _popupStates.FindById<ContainerNode>("OddsDisclosureHolder");
            _starTxt = _starsCountStates.FindById<BitmapTextNode>("starTxt");
            _countBubbleStates = _starsCountStates.FindById<ControlNode>("countBubbleStates");
            _placeholderStates = _cardStates.FindById<ControlNode>("placeholderStates");
            _infoBtn = _infoStates.FindById<ButtonNode>("infoBtn");
            _topTxt = _ribbonTxtStates.FindById<BitmapTextNode>("topTxt");
            _boosterColorStates = _boosterAnimStates.FindById<ControlNode>("boosterColorStates");
            _frameHolder = _btnStates.FindById<ContainerNode>("frameHolder");
            _switchBtnStates = _btnStates.FindById<ControlNode>("switchBtnStates");
            _claimBtnStates = _btnStates.FindById<ControlNode>("claimBtnStates");
            _cardNameTxt = _cardNameStates.FindById<MultilineBitmapTextNode>("cardNameTxt");
            _closeBtn = _closeBtnStates.FindById<ButtonNode>("closeBtn");
            _bubbleTxt = _countBubbleStates.FindById<BitmapTextNode>("bubbleTxt");
            _backParticlesState = _placeholderStates.FindById<ControlNode>("backParticlesState");
            _simpleItemPlaceholder = _placeholderStates.FindById<ContainerNode>("simpleItemPlaceholder");
            _powerItemPlaceholder = _placeholderStates.FindById<ContainerNode>("powerItemPlaceholder");
            // A sprite whose id is infoBtn, found by searching inside the button node of the same
            // id.
            _infoBtninfoBtn = _infoBtn.FindById<SpriteNode>("infoBtn");
            _freeTxtStates = _boosterColorStates.FindById<ControlNode>("freeTxtStates");
            _paidTxtStates = _boosterColorStates.FindById<ControlNode>("paidTxtStates");
            _switchBtn = _switchBtnStates.FindById<ButtonNode>("switchBtn");
            _claimBtn = _claimBtnStates.FindById<ButtonNode>("claimBtn");
            _closeBtnPlaceholder = _closeBtn.FindById<ContainerNode>("closeBtnPlaceholder");
            _freeTxt = _freeTxtStates.FindById<BitmapTextNode>("freeTxt");
            _paidTxt = _paidTxtStates.FindById<BitmapTextNode>("paidTxt");
            _simpleSwitchBtnPlaceholder = _switchBtn.FindById<ContainerNode>("simpleSwitchBtnPlaceholder");
            _simpleBtnTxtStates = _switchBtn.FindById<ControlNode>("simpleBtnTxtStates");
            _simpleClaimBtnPlaceholder = _claimBtn.FindById<ContainerNode>("simpleClaimBtnPlaceholder");
            // The same id, idleAnimStates, is searched under each button, so the parent node
            // decides which of the two is found.
            _switchBtnidleAnimStates = _switchBtn.FindById<ControlNode>("idleAnimStates");
            _claimBtnidleAnimStates = _claimBtn.FindById<ControlNode>("idleAnimStates");
            _simpleSwitchBtnTxt = _simpleBtnTxtStates.FindById<BitmapTextNode>("simpleSwitchBtnTxt");
            _switchBtnAmount = _simpleBtnTxtStates.FindById<MultilineBitmapTextNode>("switchBtnAmount");
            // The base call comes after every field is set.
            base.InitializeComponents();
        }
    }
}
