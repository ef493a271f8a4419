/*
 * Wraps the popup scene's state-machine nodes in one-line methods: the States class lists event
 * names as constants, the synchronous helpers send an event to a node's StateMachine, and the
 * _Async helpers post the same event through PostStateMachineEventAsync and return a Task with an
 * optional cancellation token. GenericAlbumChestPopup uses these to drive page layouts, bullets,
 * arrows, walkthrough steps, spares animations and the transition sound. Each helper pairs one
 * node field with one literal event name, so a name such as "default" or "up" used on several
 * nodes targets separate state machines.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Slots.Common.Scene.Resources;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup;

public partial class GenericAlbumChestPopup
{
    // GENERATED STATE CATALOGUE - do not modify directly
    public static class States
    {
        /// <summary>
        /// The helpers below repeat these strings as literals instead of referring to the
        /// constants, so changing a constant here changes no helper.
        /// </summary>
        public const string Popups = "popups";
        public const string ShortPopups = "shortPopups";
        public const string OutroPopups = "outroPopups";
        /// <summary>
        /// "default", "inactive", "active" and "up" are each sent to more than one node below.
        /// </summary>
        public const string Default = "default";
        public const string Inactive = "inactive";
        public const string Active = "active";
        public const string Up = "up";
        public const string FromOn = "fromOn";
        public const string FromOff = "fromOff";
        public const string Shine2 = "shine2";
        public const string ShineOff = "shineOff";
        public const string Show = "show";
        /// <summary>
        /// Names that begin with a digit get an N prefix because a C# identifier cannot start with
        /// a digit, so N5card holds "5card".
        /// </summary>
        public const string N5card = "5card";
        public const string N4card = "4card";
        public const string N3card = "3card";
        public const string N2card = "2card";
        public const string N1card = "1card";
        /// <summary>
        /// ShowPageAsync also posts "intro" and "outro" as literals to whichever animation node the
        /// page table selected.
        /// </summary>
        public const string Intro = "intro";
        public const string Outro = "outro";
        /// <summary>
        /// Only the animation_3 node has helpers for these outro variants.
        /// </summary>
        public const string OutroWT1 = "outroWT1";
        public const string OutroWT2 = "outroWT2";
        public const string OutroWT3 = "outroWT3";
        public const string OutroWT4 = "outroWT4";
        public const string OutroWT5 = "outroWT5";
        public const string OutroWT6 = "outroWT6";
        /// <summary>
        /// These numbered names serve three nodes: group_num uses 1 to 12, from12 uses 1 to 13, and
        /// pink_notif uses 1 to 10.
        /// </summary>
        public const string N1 = "1";
        public const string N2 = "2";
        public const string N3 = "3";
        public const string N4 = "4";
        public const string N5 = "5";
        public const string N6 = "6";
        public const string N7 = "7";
        public const string N8 = "8";
        public const string N9 = "9";
        public const string N10 = "10";
        public const string N11 = "11";
        public const string N12 = "12";
        public const string N13 = "13";
        /// <summary>
        /// "empty" is sent to from12, sparesAnimationStates and walkthroughStates.
        /// </summary>
        public const string Empty = "empty";
        /// <summary>
        /// Sent to the pagination node to pick the 2-page or 3-page bullet layout.
        /// </summary>
        public const string N2pages = "2pages";
        public const string N3pages = "3pages";
        /// <summary>
        /// Sent to the pages2 and pages3 nodes; pages3 is the only one with page3.
        /// </summary>
        public const string Page1 = "page1";
        public const string Page2 = "page2";
        public const string Page3 = "page3";
        /// <summary>
        /// The two button-holder layouts switched by SetButtonFallbackState and
        /// ButtonHolder_NormalBtn.
        /// </summary>
        public const string NormalBtn = "normalBtn";
        public const string ErrorBtn = "errorBtn";
        /// <summary>
        /// Positions of the spares animation, chosen by the SparesAnimation methods of the popup
        /// class.
        /// </summary>
        public const string Middle = "middle";
        public const string Right = "right";
        public const string Phoenix = "phoenix";
        public const string Hide = "hide";
        /// <summary>
        /// The fakeBtn events and the step events below all go to the walkthroughStates node.
        /// </summary>
        public const string FakeBtnOff = "fakeBtnOff";
        public const string FakeBtnOn = "fakeBtnOn";
        public const string Step2Intro = "step2Intro";
        public const string Step2Outro = "step2Outro";
        public const string Step3Intro = "step3Intro";
        public const string Step3Outro = "step3Outro";
        public const string Step4Intro = "step4Intro";
        public const string Step4Outro = "step4Outro";
        /// <summary>
        /// Used only by the animation nodes inside the two arrow containers.
        /// </summary>
        public const string HideAnim = "hideAnim";
        public const string ShowAnim = "showAnim";
        public const string SoundOff = "soundOff";
        public const string SoundOn = "soundOn";
        /// <summary>
        /// The value uses an underscore that the constant name drops; SoundPlay likewise holds
        /// "sound_play".
        /// </summary>
        public const string SoundStop = "sound_stop";
        public const string SoundPlay = "sound_play";

    }
    // END GENERATED STATE CATALOGUE

    // GENERATED STATE HELPERS - do not modify directly
    // controlNode: popupAnimStates
    public void PopupAnimStates_Popups() => _popupAnimStates.StateMachine.SendEvent("popups");
    /// <summary>
    /// Sent by OpenExpandedChest; the synchronous helpers return nothing to await, unlike the
    /// _Async forms further down.
    /// </summary>
    public void PopupAnimStates_ShortPopups() => _popupAnimStates.StateMachine.SendEvent("shortPopups");
    /// <summary>
    /// PlayOutroAsync posts this same event through the awaitable path instead of calling this
    /// helper.
    /// </summary>
    public void PopupAnimStates_OutroPopups() => _popupAnimStates.StateMachine.SendEvent("outroPopups");
    public void PopupAnimStates_Default() => _popupAnimStates.StateMachine.SendEvent("default");
    // controlNode: checkboxStates
    public void CheckboxStates_Inactive() => _checkboxStates.StateMachine.SendEvent("inactive");
    /// <summary>
    /// ShowCollapseChestCheckbox sends "active"; CheckboxStates_Inactive is its counterpart.
    /// </summary>
    public void CheckboxStates_Active() => _checkboxStates.StateMachine.SendEvent("active");
    // controlNode: popupToggle
    public void PopupToggle_Up() => _popupToggle.StateMachine.SendEvent("up");
    // controlNode: fromStates
    public void FromStates_FromOn() => _fromStates.StateMachine.SendEvent("fromOn");
    /// <summary>
    /// SetChestSource sends fromOn along with showing the source text, and HideChestSource sends
    /// fromOff along with hiding it.
    /// </summary>
    public void FromStates_FromOff() => _fromStates.StateMachine.SendEvent("fromOff");
    // controlNode: shineStates
    public void ShineStates_Shine2() => _shineStates.StateMachine.SendEvent("shine2");
    /// <summary>
    /// Used by HideChestIconShine; ShowChestIconShine sends shine2 through the helper above.
    /// </summary>
    public void ShineStates_ShineOff() => _shineStates.StateMachine.SendEvent("shineOff");
    // controlNode: moreItems
    public void MoreItems_Default() => _moreItems.StateMachine.SendEvent("default");
    /// <summary>
    /// ShowMoreItems sends "show"; MoreItems_Default is its counterpart.
    /// </summary>
    public void MoreItems_Show() => _moreItems.StateMachine.SendEvent("show");
    // controlNode: CloseBtn
    public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");
    // controlNode: quantity_items
    public void QuantityItems_5card() => _quantity_items.StateMachine.SendEvent("5card");
    /// <summary>
    /// The QuantityItems helpers are stored as each page entry's count-state action, and
    /// ShowPageAsync calls the one for the new count before the intro, so a 3-card page calls
    /// QuantityItems_3card.
    /// </summary>
    public void QuantityItems_4card() => _quantity_items.StateMachine.SendEvent("4card");
    public void QuantityItems_3card() => _quantity_items.StateMachine.SendEvent("3card");
    public void QuantityItems_2card() => _quantity_items.StateMachine.SendEvent("2card");
    public void QuantityItems_1card() => _quantity_items.StateMachine.SendEvent("1card");
    // controlNode: animation_5
    public void Animation5_Default() => _animation_5.StateMachine.SendEvent("default");
    /// <summary>
    /// Animation1 to Animation5 are the animation nodes in the page table; ShowPageAsync posts
    /// intro and outro to them directly, not through these helpers.
    /// </summary>
    public void Animation5_Intro() => _animation_5.StateMachine.SendEvent("intro");
    public void Animation5_Outro() => _animation_5.StateMachine.SendEvent("outro");
    // controlNode: animation_4
    public void Animation4_Default() => _animation_4.StateMachine.SendEvent("default");
    public void Animation4_Intro() => _animation_4.StateMachine.SendEvent("intro");
    public void Animation4_Outro() => _animation_4.StateMachine.SendEvent("outro");
    // controlNode: animation_3
    public void Animation3_Default() => _animation_3.StateMachine.SendEvent("default");
    public void Animation3_Intro() => _animation_3.StateMachine.SendEvent("intro");
    public void Animation3_Outro() => _animation_3.StateMachine.SendEvent("outro");
    /// <summary>
    /// Synchronous forms of the animation_3 outro variants; ShowAnimationAsync uses the awaitable
    /// outroWT3 form.
    /// </summary>
    public void Animation3_OutroWT1() => _animation_3.StateMachine.SendEvent("outroWT1");
    public void Animation3_OutroWT2() => _animation_3.StateMachine.SendEvent("outroWT2");
    public void Animation3_OutroWT3() => _animation_3.StateMachine.SendEvent("outroWT3");
    public void Animation3_OutroWT4() => _animation_3.StateMachine.SendEvent("outroWT4");
    public void Animation3_OutroWT5() => _animation_3.StateMachine.SendEvent("outroWT5");
    public void Animation3_OutroWT6() => _animation_3.StateMachine.SendEvent("outroWT6");
    // controlNode: group_num
    public void GroupNum_1() => _group_num.StateMachine.SendEvent("1");
    /// <summary>
    /// group_num takes one event per number, 1 to 12.
    /// </summary>
    public void GroupNum_2() => _group_num.StateMachine.SendEvent("2");
    public void GroupNum_3() => _group_num.StateMachine.SendEvent("3");
    public void GroupNum_4() => _group_num.StateMachine.SendEvent("4");
    public void GroupNum_5() => _group_num.StateMachine.SendEvent("5");
    public void GroupNum_6() => _group_num.StateMachine.SendEvent("6");
    public void GroupNum_7() => _group_num.StateMachine.SendEvent("7");
    public void GroupNum_8() => _group_num.StateMachine.SendEvent("8");
    public void GroupNum_9() => _group_num.StateMachine.SendEvent("9");
    public void GroupNum_10() => _group_num.StateMachine.SendEvent("10");
    public void GroupNum_11() => _group_num.StateMachine.SendEvent("11");
    public void GroupNum_12() => _group_num.StateMachine.SendEvent("12");
    // controlNode: from12
    public void From12_1() => _from12.StateMachine.SendEvent("1");
    /// <summary>
    /// from12 accepts 1 to 13 plus "empty", one more number than group_num.
    /// </summary>
    public void From12_2() => _from12.StateMachine.SendEvent("2");
    public void From12_3() => _from12.StateMachine.SendEvent("3");
    public void From12_4() => _from12.StateMachine.SendEvent("4");
    public void From12_5() => _from12.StateMachine.SendEvent("5");
    public void From12_6() => _from12.StateMachine.SendEvent("6");
    public void From12_7() => _from12.StateMachine.SendEvent("7");
    public void From12_8() => _from12.StateMachine.SendEvent("8");
    public void From12_9() => _from12.StateMachine.SendEvent("9");
    public void From12_10() => _from12.StateMachine.SendEvent("10");
    public void From12_11() => _from12.StateMachine.SendEvent("11");
    public void From12_12() => _from12.StateMachine.SendEvent("12");
    public void From12_13() => _from12.StateMachine.SendEvent("13");
    public void From12_Empty() => _from12.StateMachine.SendEvent("empty");
    // controlNode: pink_notif
    public void PinkNotif_1() => _pink_notif.StateMachine.SendEvent("1");
    /// <summary>
    /// pink_notif takes events 1 to 10.
    /// </summary>
    public void PinkNotif_2() => _pink_notif.StateMachine.SendEvent("2");
    public void PinkNotif_3() => _pink_notif.StateMachine.SendEvent("3");
    public void PinkNotif_4() => _pink_notif.StateMachine.SendEvent("4");
    public void PinkNotif_5() => _pink_notif.StateMachine.SendEvent("5");
    public void PinkNotif_6() => _pink_notif.StateMachine.SendEvent("6");
    public void PinkNotif_7() => _pink_notif.StateMachine.SendEvent("7");
    public void PinkNotif_8() => _pink_notif.StateMachine.SendEvent("8");
    public void PinkNotif_9() => _pink_notif.StateMachine.SendEvent("9");
    public void PinkNotif_10() => _pink_notif.StateMachine.SendEvent("10");
    // controlNode: animation_2
    public void Animation2_Default() => _animation_2.StateMachine.SendEvent("default");
    /// <summary>
    /// Same three events as the other card-count animation nodes.
    /// </summary>
    public void Animation2_Intro() => _animation_2.StateMachine.SendEvent("intro");
    public void Animation2_Outro() => _animation_2.StateMachine.SendEvent("outro");
    // controlNode: animation_1
    public void Animation1_Default() => _animation_1.StateMachine.SendEvent("default");
    public void Animation1_Intro() => _animation_1.StateMachine.SendEvent("intro");
    public void Animation1_Outro() => _animation_1.StateMachine.SendEvent("outro");
    // controlNode: pagination
    public void Pagination_Default() => _pagination.StateMachine.SendEvent("default");
    /// <summary>
    /// Pagination_2pages and Pagination_3pages are the layout actions in PageBulletStates, and
    /// HidePageBullets resets the node with Pagination_Default.
    /// </summary>
    public void Pagination_2pages() => _pagination.StateMachine.SendEvent("2pages");
    public void Pagination_3pages() => _pagination.StateMachine.SendEvent("3pages");
    // controlNode: pages2
    public void Pages2_Page1() => _pages2.StateMachine.SendEvent("page1");
    /// <summary>
    /// The Pages2 and Pages3 helpers fill the per-page action lists in PageBulletStates in order,
    /// so list index 0 sends "page1".
    /// </summary>
    public void Pages2_Page2() => _pages2.StateMachine.SendEvent("page2");
    // controlNode: pages3
    public void Pages3_Page1() => _pages3.StateMachine.SendEvent("page1");
    /// <summary>
    /// The same page events as pages2, plus page3, sent to the separate pages3 node.
    /// </summary>
    public void Pages3_Page2() => _pages3.StateMachine.SendEvent("page2");
    public void Pages3_Page3() => _pages3.StateMachine.SendEvent("page3");
    // controlNode: MainBtn
    public void MainBtn_Up() => _mainBtn.StateMachine.SendEvent("up");
    // controlNode: ButtonHolder
    public void ButtonHolder_NormalBtn() => _buttonHolder.StateMachine.SendEvent("normalBtn");
    /// <summary>
    /// SetButtonFallbackState sends errorBtn; ButtonHolder_NormalBtn and its awaitable form switch
    /// the holder back.
    /// </summary>
    public void ButtonHolder_ErrorBtn() => _buttonHolder.StateMachine.SendEvent("errorBtn");
    // controlNode: sparesAnimationStates
    public void SparesAnimationStates_Empty() => _sparesAnimationStates.StateMachine.SendEvent("empty");
    /// <summary>
    /// SparesAnimationMiddle, SparesAnimationRight and SparesAnimationPhoenix in the popup class
    /// send these; SparesAnimationStates_Empty is never sent there.
    /// </summary>
    public void SparesAnimationStates_Middle() => _sparesAnimationStates.StateMachine.SendEvent("middle");
    public void SparesAnimationStates_Right() => _sparesAnimationStates.StateMachine.SendEvent("right");
    public void SparesAnimationStates_Phoenix() => _sparesAnimationStates.StateMachine.SendEvent("phoenix");
    // controlNode: sparesStarAnimation
    public void SparesStarAnimation_Hide() => _sparesStarAnimation.StateMachine.SendEvent("hide");
    /// <summary>
    /// SparesAnimationShow sends "show"; SparesStarAnimation_Hide is its counterpart.
    /// </summary>
    public void SparesStarAnimation_Show() => _sparesStarAnimation.StateMachine.SendEvent("show");
    // controlNode: walkthroughStates
    public void WalkthroughStates_FakeBtnOff() => _walkthroughStates.StateMachine.SendEvent("fakeBtnOff");
    /// <summary>
    /// ShowStep2IntroAsync sends fakeBtnOn before awaiting the step 2 intro; FakeBtnOff is its
    /// counterpart.
    /// </summary>
    public void WalkthroughStates_FakeBtnOn() => _walkthroughStates.StateMachine.SendEvent("fakeBtnOn");
    public void WalkthroughStates_Empty() => _walkthroughStates.StateMachine.SendEvent("empty");
    /// <summary>
    /// Synchronous step events; the popup's ShowStep methods use the awaitable forms instead, so a
    /// caller can wait for each step.
    /// </summary>
    public void WalkthroughStates_Step2Intro() => _walkthroughStates.StateMachine.SendEvent("step2Intro");
    public void WalkthroughStates_Step2Outro() => _walkthroughStates.StateMachine.SendEvent("step2Outro");
    public void WalkthroughStates_Step3Intro() => _walkthroughStates.StateMachine.SendEvent("step3Intro");
    public void WalkthroughStates_Step3Outro() => _walkthroughStates.StateMachine.SendEvent("step3Outro");
    public void WalkthroughStates_Step4Intro() => _walkthroughStates.StateMachine.SendEvent("step4Intro");
    public void WalkthroughStates_Step4Outro() => _walkthroughStates.StateMachine.SendEvent("step4Outro");
    // controlNode: arrowRightContainer
    public void ArrowRightContainer_Hide() => _arrowRightContainer.StateMachine.SendEvent("hide");
    /// <summary>
    /// Show and Hide on the container decide whether an arrow appears at all. Up and Inactive on
    /// the inner arrow decide whether it looks active. ShowPageArrows sends both, and
    /// HidePageArrows sends only Hide.
    /// </summary>
    public void ArrowRightContainer_Show() => _arrowRightContainer.StateMachine.SendEvent("show");
    // controlNode: arrowRightContainerarrow
    public void ArrowRightContainerarrow_Up() => _arrowRightContainerarrow.StateMachine.SendEvent("up");
    /// <summary>
    /// SetNextStateEnabled chooses between these two: up when a later page exists, inactive on the
    /// last page.
    /// </summary>
    public void ArrowRightContainerarrow_Inactive() => _arrowRightContainerarrow.StateMachine.SendEvent("inactive");
    // controlNode: arrowRightContainerarrowAnimation
    public void ArrowRightContainerarrowAnimation_HideAnim() => _arrowRightContainerarrowAnimation.StateMachine.SendEvent("hideAnim");
    /// <summary>
    /// Events for the animation node inside the right arrow container, separate from the arrow's
    /// own up and inactive events.
    /// </summary>
    public void ArrowRightContainerarrowAnimation_ShowAnim() => _arrowRightContainerarrowAnimation.StateMachine.SendEvent("showAnim");
    // controlNode: arrowLeftContainer
    public void ArrowLeftContainer_Hide() => _arrowLeftContainer.StateMachine.SendEvent("hide");
    /// <summary>
    /// Mirror of the right container helpers, used by HidePageArrows and ShowPageArrows.
    /// </summary>
    public void ArrowLeftContainer_Show() => _arrowLeftContainer.StateMachine.SendEvent("show");
    // controlNode: arrowLeftContainerarrow
    public void ArrowLeftContainerarrow_Up() => _arrowLeftContainerarrow.StateMachine.SendEvent("up");
    /// <summary>
    /// SetPreviousStateEnabled chooses up when pageIndex is above 0, and inactive on the first
    /// page.
    /// </summary>
    public void ArrowLeftContainerarrow_Inactive() => _arrowLeftContainerarrow.StateMachine.SendEvent("inactive");
    // controlNode: arrowLeftContainerarrowAnimation
    public void ArrowLeftContainerarrowAnimation_HideAnim() => _arrowLeftContainerarrowAnimation.StateMachine.SendEvent("hideAnim");
    /// <summary>
    /// Events for the animation node inside the left arrow container.
    /// </summary>
    public void ArrowLeftContainerarrowAnimation_ShowAnim() => _arrowLeftContainerarrowAnimation.StateMachine.SendEvent("showAnim");
    // controlNode: swipeArea
    public void SwipeArea_SoundOff() => _swipeArea.StateMachine.SendEvent("soundOff");
    /// <summary>
    /// These go to the swipe area's own state machine, whose touch events the popup forwards
    /// through SwipeAreaTouchEvent.
    /// </summary>
    public void SwipeArea_SoundOn() => _swipeArea.StateMachine.SendEvent("soundOn");
    // controlNode: transitionSound
    public void TransitionSound_SoundStop() => _transitionSound.StateMachine.SendEvent("sound_stop");
    /// <summary>
    /// ShowPageAsync sends sound_play when it leaves a page that had at least one card visible.
    /// </summary>
    public void TransitionSound_SoundPlay() => _transitionSound.StateMachine.SendEvent("sound_play");

    // END GENERATED STATE HELPERS


    // GENERATED STATE UTILITIES - awaitable State Transition

    // controlNode: popupAnimStates
    public Task PopupAnimStates_Popups_Async(CancellationToken token = default) => _popupAnimStates.PostStateMachineEventAsync("popups", token);
    /// <summary>
    /// Each _Async form returns the Task from PostStateMachineEventAsync, so the caller can await
    /// the transition; a default token can never be cancelled.
    /// </summary>
    public Task PopupAnimStates_ShortPopups_Async(CancellationToken token = default) => _popupAnimStates.PostStateMachineEventAsync("shortPopups", token);
    /// <summary>
    /// PlayOutroAsync posts the same "outroPopups" event directly on the popup node.
    /// </summary>
    public Task PopupAnimStates_OutroPopups_Async(CancellationToken token = default) => _popupAnimStates.PostStateMachineEventAsync("outroPopups", token);
    // controlNode: fromStates
    public Task FromStates_FromOn_Async(CancellationToken token = default) => _fromStates.PostStateMachineEventAsync("fromOn", token);
    // controlNode: shineStates
    public Task ShineStates_Shine2_Async(CancellationToken token = default) => _shineStates.PostStateMachineEventAsync("shine2", token);
    // controlNode: animation_5
    public Task Animation5_Intro_Async(CancellationToken token = default) => _animation_5.PostStateMachineEventAsync("intro", token);
    /// <summary>
    /// ShowAnimationAsync returns these outro tasks for amounts 1, 2, 4 and 5.
    /// </summary>
    public Task Animation5_Outro_Async(CancellationToken token = default) => _animation_5.PostStateMachineEventAsync("outro", token);
    // controlNode: animation_4
    public Task Animation4_Intro_Async(CancellationToken token = default) => _animation_4.PostStateMachineEventAsync("intro", token);
    public Task Animation4_Outro_Async(CancellationToken token = default) => _animation_4.PostStateMachineEventAsync("outro", token);
    // controlNode: animation_3
    public Task Animation3_Intro_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("intro", token);
    public Task Animation3_Outro_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outro", token);
    public Task Animation3_OutroWT1_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outroWT1", token);
    public Task Animation3_OutroWT2_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outroWT2", token);
    /// <summary>
    /// ShowAnimationAsync returns this task for amount 3, after disabling the first item mask.
    /// </summary>
    public Task Animation3_OutroWT3_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outroWT3", token);
    public Task Animation3_OutroWT4_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outroWT4", token);
    public Task Animation3_OutroWT5_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outroWT5", token);
    public Task Animation3_OutroWT6_Async(CancellationToken token = default) => _animation_3.PostStateMachineEventAsync("outroWT6", token);
    // controlNode: group_num
    public Task GroupNum_1_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("1", token);
    /// <summary>
    /// Awaitable forms of the group_num events, one per number.
    /// </summary>
    public Task GroupNum_2_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("2", token);
    public Task GroupNum_3_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("3", token);
    public Task GroupNum_4_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("4", token);
    public Task GroupNum_5_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("5", token);
    public Task GroupNum_6_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("6", token);
    public Task GroupNum_7_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("7", token);
    public Task GroupNum_8_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("8", token);
    public Task GroupNum_9_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("9", token);
    public Task GroupNum_10_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("10", token);
    public Task GroupNum_11_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("11", token);
    public Task GroupNum_12_Async(CancellationToken token = default) => _group_num.PostStateMachineEventAsync("12", token);
    // controlNode: from12
    public Task From12_1_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("1", token);
    public Task From12_2_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("2", token);
    /// <summary>
    /// Awaitable forms exist only for the events listed here; any other from12 event needs its
    /// synchronous helper or a direct post.
    /// </summary>
    public Task From12_5_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("5", token);
    public Task From12_6_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("6", token);
    public Task From12_7_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("7", token);
    public Task From12_9_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("9", token);
    public Task From12_10_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("10", token);
    public Task From12_11_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("11", token);
    public Task From12_12_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("12", token);
    public Task From12_13_Async(CancellationToken token = default) => _from12.PostStateMachineEventAsync("13", token);
    // controlNode: pink_notif
    public Task PinkNotif_1_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("1", token);
    /// <summary>
    /// Awaitable forms of the pink_notif events, 1 to 10.
    /// </summary>
    public Task PinkNotif_2_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("2", token);
    public Task PinkNotif_3_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("3", token);
    public Task PinkNotif_4_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("4", token);
    public Task PinkNotif_5_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("5", token);
    public Task PinkNotif_6_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("6", token);
    public Task PinkNotif_7_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("7", token);
    public Task PinkNotif_8_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("8", token);
    public Task PinkNotif_9_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("9", token);
    public Task PinkNotif_10_Async(CancellationToken token = default) => _pink_notif.PostStateMachineEventAsync("10", token);
    // controlNode: animation_2
    public Task Animation2_Intro_Async(CancellationToken token = default) => _animation_2.PostStateMachineEventAsync("intro", token);
    /// <summary>
    /// Awaitable intro and outro for the 2-card layout; ShowPageAsync posts these same events
    /// itself.
    /// </summary>
    public Task Animation2_Outro_Async(CancellationToken token = default) => _animation_2.PostStateMachineEventAsync("outro", token);
    // controlNode: animation_1
    public Task Animation1_Intro_Async(CancellationToken token = default) => _animation_1.PostStateMachineEventAsync("intro", token);
    /// <summary>
    /// Returned by ShowAnimationAsync for amount 1.
    /// </summary>
    public Task Animation1_Outro_Async(CancellationToken token = default) => _animation_1.PostStateMachineEventAsync("outro", token);
    // controlNode: pages2
    public Task Pages2_Page2_Async(CancellationToken token = default) => _pages2.PostStateMachineEventAsync("page2", token);
    // controlNode: pages3
    public Task Pages3_Page1_Async(CancellationToken token = default) => _pages3.PostStateMachineEventAsync("page1", token);
    /// <summary>
    /// pages3 has awaitable forms for every page, while pages2 has one only for page2.
    /// </summary>
    public Task Pages3_Page2_Async(CancellationToken token = default) => _pages3.PostStateMachineEventAsync("page2", token);
    public Task Pages3_Page3_Async(CancellationToken token = default) => _pages3.PostStateMachineEventAsync("page3", token);
    // controlNode: ButtonHolder
    public Task ButtonHolder_NormalBtn_Async(CancellationToken token = default) => _buttonHolder.PostStateMachineEventAsync("normalBtn", token);
    // controlNode: sparesAnimationStates
    public Task SparesAnimationStates_Middle_Async(CancellationToken token = default) => _sparesAnimationStates.PostStateMachineEventAsync("middle", token);
    /// <summary>
    /// Awaitable forms of the spares positions; the popup class uses the synchronous ones.
    /// </summary>
    public Task SparesAnimationStates_Right_Async(CancellationToken token = default) => _sparesAnimationStates.PostStateMachineEventAsync("right", token);
    public Task SparesAnimationStates_Phoenix_Async(CancellationToken token = default) => _sparesAnimationStates.PostStateMachineEventAsync("phoenix", token);
    // controlNode: sparesStarAnimation
    public Task SparesStarAnimation_Show_Async(CancellationToken token = default) => _sparesStarAnimation.PostStateMachineEventAsync("show", token);
    // controlNode: walkthroughStates
    public Task WalkthroughStates_Step2Intro_Async(CancellationToken token = default) => _walkthroughStates.PostStateMachineEventAsync("step2Intro", token);
    /// <summary>
    /// ShowStep2OutroAsync through ShowStep4OutroAsync, and ShowStep2IntroAsync, return these tasks
    /// directly, so awaiting a step method waits on the walkthroughStates node.
    /// </summary>
    public Task WalkthroughStates_Step2Outro_Async(CancellationToken token = default) => _walkthroughStates.PostStateMachineEventAsync("step2Outro", token);
    public Task WalkthroughStates_Step3Intro_Async(CancellationToken token = default) => _walkthroughStates.PostStateMachineEventAsync("step3Intro", token);
    public Task WalkthroughStates_Step3Outro_Async(CancellationToken token = default) => _walkthroughStates.PostStateMachineEventAsync("step3Outro", token);
    public Task WalkthroughStates_Step4Intro_Async(CancellationToken token = default) => _walkthroughStates.PostStateMachineEventAsync("step4Intro", token);
    /// <summary>
    /// Returned by ShowStep4OutroAsync; step 4 intro is preceded by hiding the button holder in
    /// ShowStep4IntroAsync.
    /// </summary>
    public Task WalkthroughStates_Step4Outro_Async(CancellationToken token = default) => _walkthroughStates.PostStateMachineEventAsync("step4Outro", token);
    // controlNode: arrowRightContainerarrow
    public Task ArrowRightContainerarrow_Inactive_Async(CancellationToken token = default) => _arrowRightContainerarrow.PostStateMachineEventAsync("inactive", token);
    // controlNode: arrowLeftContainerarrow
    public Task ArrowLeftContainerarrow_Inactive_Async(CancellationToken token = default) => _arrowLeftContainerarrow.PostStateMachineEventAsync("inactive", token);
    // controlNode: transitionSound
    public Task TransitionSound_SoundPlay_Async(CancellationToken token = default) => _transitionSound.PostStateMachineEventAsync("sound_play", token);
    // END GENERATED STATE CONVENIENCE HELPERS

}
