/*
 * Wraps each named scene node's state machine in one-line methods, so the rest of the control can
 * change animation states by calling a method instead of passing event strings. The nested States
 * class holds the event strings. Each synchronous method passes one of them to SendEvent on a
 * node's StateMachine. Each _Async method passes one to PostStateMachineEventAsync along with a
 * cancellation token and returns the resulting Task. The six slot nodes _set1 to _set6 each carry
 * the same family of machines (the slot itself, a groupsState, a groupBtn, a counter container and
 * a complete container), and the main control file gathers these wrappers into 0-based per-slot
 * lists.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Utils;


namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.MainPage
{
    public partial class GenericAlbumMainPageUiControl : AlbumUiControlBase
    {
        /// <summary>
        /// Event names used by every wrapper on the page. One constant can be sent to several
        /// machines: Init goes to _introFinished, _mainContentStates and _setStates, and Up goes to
        /// every button node. The main control also passes HideComplete, ShowComplete, HideCounter,
        /// ShowCounter and SoundOn to IsInState, so those strings act as state names as well as
        /// event names. Changing one of their values therefore changes both the event sent and the
        /// state being tested.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            /// <summary>
            /// Hide is sent to the same three machines that receive Init: _introFinished,
            /// _mainContentStates and _setStates.
            /// </summary>
            public const string Hide = "hide";
            /// <summary>
            /// NodeOff and NodeOn are sent only to _introTrigger. That is the node whose
            /// mpIntroFinished filter ShowSetsAsync waits on.
            /// </summary>
            public const string NodeOff = "nodeOff";
            public const string NodeOn = "nodeOn";
            /// <summary>
            /// Disappear and Appear go only to _setStates. ShowSetsAsync and
            /// RunSetAppearAnimationAsync send Appear; Disappear is reached only through its two
            /// wrappers below.
            /// </summary>
            public const string Disappear = "disappear";
            public const string Appear = "appear";
            /// <summary>
            /// HiddenIcon has a synchronous wrapper for each slot but no _Async form, unlike the
            /// other slot events.
            /// </summary>
            public const string HiddenIcon = "hiddenIcon";
            /// <summary>
            /// Uncollected and Collected are the slot's resting states. SetGroupCollectedState
            /// chooses between them using its collected flag.
            /// </summary>
            public const string Uncollected = "uncollected";
            public const string Collected = "collected";
            /// <summary>
            /// These are the exit counterparts of Uncollected and Collected.
            /// SetOutroGroupStateAsync chooses one per slot using the same collected flag, posting
            /// through closures over the slot node.
            /// </summary>
            public const string OutroUncollected = "outroUncollected";
            public const string OutroCollected = "outroCollected";
            /// <summary>
            /// ExecuteGroupCollectedAnimAsync posts CollectedAnim through
            /// PostStateMachineEventAsync, so its caller gets a Task back.
            /// </summary>
            public const string CollectedAnim = "collectedAnim";
            /// <summary>
            /// There are twelve group events, one for each album set, but a page has only six
            /// slots. Page 1 sends SetsGroup1 to SetsGroup6 to slots 1 to 6, and page 2 sends
            /// SetsGroup7 to SetsGroup12. For example, slot 1 receives SetsGroup1 on page 1 and
            /// SetsGroup7 on page 2.
            /// </summary>
            public const string SetsGroup1 = "setsGroup1";
            public const string SetsGroup2 = "setsGroup2";
            public const string SetsGroup3 = "setsGroup3";
            public const string SetsGroup4 = "setsGroup4";
            public const string SetsGroup5 = "setsGroup5";
            public const string SetsGroup6 = "setsGroup6";
            public const string SetsGroup7 = "setsGroup7";
            public const string SetsGroup8 = "setsGroup8";
            public const string SetsGroup9 = "setsGroup9";
            public const string SetsGroup10 = "setsGroup10";
            public const string SetsGroup11 = "setsGroup11";
            public const string SetsGroup12 = "setsGroup12";
            /// <summary>
            /// Up is the only event sent to button nodes. It goes to the six group buttons, the
            /// mini-game button, the info button and both arrows.
            /// </summary>
            public const string Up = "up";
            /// <summary>
            /// These events drive each slot's new-items counter. HideCounter and ShowCounter are
            /// also tested with IsInState, and the main control sends OutroCounter only while the
            /// container is in ShowCounter.
            /// </summary>
            public const string HideCounter = "hide_counter";
            public const string ShowCounter = "show_counter";
            public const string OutroCounter = "outro_counter";
            /// <summary>
            /// These events drive each slot's complete badge. The main control builds
            /// ShowCompleteWithNewBadges from CounterComplete. It sends OutroComplete only when the
            /// container is in ShowComplete and ShowSetCompleteIndicator is true.
            /// </summary>
            public const string HideComplete = "hide_complete";
            public const string ShowComplete = "show_complete";
            public const string OutroComplete = "outro_complete";
            public const string CounterComplete = "counter_complete";
            /// <summary>
            /// Mini-game button states. They are sent only to _miniGameBtnStates and have no async
            /// forms.
            /// </summary>
            public const string MiniGameOff = "miniGameOff";
            public const string MiniGameOn = "miniGameOn";
            /// <summary>
            /// Tooltip states. A click on the info button sends IntroTooltip through
            /// OnMainPageTooltipClicked; IntroTooltip and OutroTooltip also have awaitable forms.
            /// </summary>
            public const string HideTooltip = "hideTooltip";
            public const string IntroTooltip = "introTooltip";
            public const string OutroTooltip = "outroTooltip";
            /// <summary>
            /// SkipPageSound sends SoundOff before SoundOn when the swipe area is already in
            /// SoundOn. Because of that check, the swipe area receives a SoundOff, SoundOn pair
            /// instead of a lone SoundOn.
            /// </summary>
            public const string SoundOff = "soundOff";
            public const string SoundOn = "soundOn";
        }

        /// <summary>
        /// Synchronous: SendEvent is called on _introFinished's StateMachine and nothing is
        /// returned, so the caller cannot await the change. IntroFinished_Init_Async further down
        /// is the awaitable form of the same event.
        /// </summary>
        public void IntroFinished_Init()
        {
            _introFinished.StateMachine.SendEvent(States.Init);
        }

        /// <summary>
        /// Same target as the Init wrapper above, with Hide as the event. IntroFinished_Hide_Async
        /// is its awaitable form.
        /// </summary>
        public void IntroFinished_Hide()
        {
            _introFinished.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Switches _introTrigger off. These two wrappers have no async forms; the same node's
        /// mpIntroFinished filter is set up separately in ShowSetsAsync.
        /// </summary>
        public void IntroTrigger_NodeOff()
        {
            _introTrigger.StateMachine.SendEvent(States.NodeOff);
        }

        /// <summary>
        /// Switches _introTrigger back on with NodeOn.
        /// </summary>
        public void IntroTrigger_NodeOn()
        {
            _introTrigger.StateMachine.SendEvent(States.NodeOn);
        }

        /// <summary>
        /// Init and Hide are the only events sent to _mainContentStates. Each also has an _Async
        /// form.
        /// </summary>
        public void MainContentStates_Init()
        {
            _mainContentStates.StateMachine.SendEvent(States.Init);
        }

        /// <summary>
        /// Hide for the main content block; MainContentStates_Hide_Async posts the same event with
        /// a token.
        /// </summary>
        public void MainContentStates_Hide()
        {
            _mainContentStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// _setStates is the shared machine above all six slots. The slot-level events further down
        /// go to each _setN node instead.
        /// </summary>
        public void SetStates_Hide()
        {
            _setStates.StateMachine.SendEvent(States.Hide);
        }

        /// <summary>
        /// Init for _setStates; SetStates_Init_Async is its awaitable form.
        /// </summary>
        public void SetStates_Init()
        {
            _setStates.StateMachine.SendEvent(States.Init);
        }

        /// <summary>
        /// Disappear for the slot group. Page changes in the main control do not send it; they only
        /// reassign group states.
        /// </summary>
        public void SetStates_Disappear()
        {
            _setStates.StateMachine.SendEvent(States.Disappear);
        }

        /// <summary>
        /// This is the same Appear event that ShowSetsAsync sends synchronously once
        /// mpIntroFinished fires.
        /// </summary>
        public void SetStates_Appear()
        {
            _setStates.StateMachine.SendEvent(States.Appear);
        }

        /// <summary>
        /// Start of the slot 6 block. Slot 6 is index 5 in every per-slot list built by the main
        /// control.
        /// </summary>
        public void Set6_HiddenIcon()
        {
            _set6.StateMachine.SendEvent(States.HiddenIcon);
        }

        /// <summary>
        /// Reached as _notCollectedState[5], so SetGroupCollectedState(5, false) ends here.
        /// </summary>
        public void Set6_Uncollected()
        {
            _set6.StateMachine.SendEvent(States.Uncollected);
        }

        /// <summary>
        /// Reached as CollectedStates[5], so SetGroupCollectedState(5, true) calls this wrapper.
        /// </summary>
        public void Set6_Collected()
        {
            _set6.StateMachine.SendEvent(States.Collected);
        }

        /// <summary>
        /// The outro lists do not call this wrapper. SlotOutroUncollectedFactory(_set6) posts the
        /// same event to _set6 through PostStateMachineEvent instead.
        /// </summary>
        public void Set6_OutroUncollected()
        {
            _set6.StateMachine.SendEvent(States.OutroUncollected);
        }

        /// <summary>
        /// Like the uncollected outro, the collected outro used during page outros comes from
        /// SlotOutroCollectedFactory(_set6), not from this SendEvent wrapper.
        /// </summary>
        public void Set6_OutroCollected()
        {
            _set6.StateMachine.SendEvent(States.OutroCollected);
        }

        /// <summary>
        /// Synchronous form of CollectedAnim. ExecuteGroupCollectedAnimAsync(5) posts the same
        /// event to _set6 and returns a Task instead.
        /// </summary>
        public void Set6_CollectedAnim()
        {
            _set6.StateMachine.SendEvent(States.CollectedAnim);
        }

        /// <summary>
        /// Slot 6's groupsState has wrappers for all twelve group events. The page tables send it
        /// only SetsGroup6 (page 1) and SetsGroup12 (page 2).
        /// </summary>
        public void Set6groupsState_SetsGroup1()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup1);
        }

        public void Set6groupsState_SetsGroup2()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup2);
        }

        public void Set6groupsState_SetsGroup3()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup3);
        }

        public void Set6groupsState_SetsGroup4()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup4);
        }

        public void Set6groupsState_SetsGroup5()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup5);
        }

        /// <summary>
        /// Last entry of _group1SetsActions, so InitPageAnimation(1) and ChangePageAnimation(1)
        /// both run it.
        /// </summary>
        public void Set6groupsState_SetsGroup6()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup6);
        }

        public void Set6groupsState_SetsGroup7()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup7);
        }

        public void Set6groupsState_SetsGroup8()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup8);
        }

        public void Set6groupsState_SetsGroup9()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup9);
        }

        public void Set6groupsState_SetsGroup10()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup10);
        }

        public void Set6groupsState_SetsGroup11()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup11);
        }

        /// <summary>
        /// Last entry of _group2SetsActions, run whenever the page id passed in is 2.
        /// </summary>
        public void Set6groupsState_SetsGroup12()
        {
            _set6groupsState.StateMachine.SendEvent(States.SetsGroup12);
        }

        /// <summary>
        /// Changes only the button's visual state. Clicks on _set6groupBtn are wired separately in
        /// InitializeGroupButtons to OnSetOnPageClicked(6).
        /// </summary>
        public void Set6groupBtn_Up()
        {
            _set6groupBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Stored as NewCounterDisabledStates[5]. HideNewItemsDisabledState skips it when the
        /// container already reports HideCounter.
        /// </summary>
        public void Set6counterStatesContainer_HideCounter()
        {
            _set6counterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }

        /// <summary>
        /// Stored as NewCounterEnabledStates[5], so ShowNewItemsEnabledState(5) calls it.
        /// </summary>
        public void Set6counterStatesContainer_ShowCounter()
        {
            _set6counterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }

        /// <summary>
        /// Stored as _newCounterStatesOutro[5]. OutroNewItemsDisabledState calls it only while the
        /// container is in ShowCounter.
        /// </summary>
        public void Set6counterStatesContainer_OutroCounter()
        {
            _set6counterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }

        /// <summary>
        /// Stored as _notCompletedStateBadges[5], so both ShowSetNotCollectedBadge(5) and
        /// HideSetCollectedBadge(5) can reach it.
        /// </summary>
        public void Set6completeStatesContainer_HideComplete()
        {
            _set6completeStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }

        /// <summary>
        /// Stored as ShowCompleteBadge[5]. ShowSetCollectedState(5) calls it only while
        /// ShowSetCompleteIndicator is true.
        /// </summary>
        public void Set6completeStatesContainer_ShowComplete()
        {
            _set6completeStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }

        /// <summary>
        /// Stored as _notCompletedStateBadgesOutro[5]. It runs during SetOutroGroupStateAsync(5, …)
        /// only if the badge is in ShowComplete.
        /// </summary>
        public void Set6completeStatesContainer_OutroComplete()
        {
            _set6completeStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }

        /// <summary>
        /// Stored as ShowCompleteWithNewBadges[5], the complete badge variant listed alongside the
        /// counter events.
        /// </summary>
        public void Set6completeStatesContainer_CounterComplete()
        {
            _set6completeStatesContainer.StateMachine.SendEvent(States.CounterComplete);
        }

        /// <summary>
        /// Start of the slot 5 block, index 4 in the per-slot lists. It has the same method layout
        /// as slot 6.
        /// </summary>
        public void Set5_HiddenIcon()
        {
            _set5.StateMachine.SendEvent(States.HiddenIcon);
        }

        /// <summary>
        /// Reached as _notCollectedState[4] from SetGroupCollectedState(4, false).
        /// </summary>
        public void Set5_Uncollected()
        {
            _set5.StateMachine.SendEvent(States.Uncollected);
        }

        /// <summary>
        /// Reached as CollectedStates[4], so SetGroupCollectedState(4, true) sends Collected to
        /// _set5 here.
        /// </summary>
        public void Set5_Collected()
        {
            _set5.StateMachine.SendEvent(States.Collected);
        }

        /// <summary>
        /// The outro pass reaches _set5 through SlotOutroUncollectedFactory instead of this
        /// wrapper.
        /// </summary>
        public void Set5_OutroUncollected()
        {
            _set5.StateMachine.SendEvent(States.OutroUncollected);
        }

        public void Set5_OutroCollected()
        {
            _set5.StateMachine.SendEvent(States.OutroCollected);
        }

        public void Set5_CollectedAnim()
        {
            _set5.StateMachine.SendEvent(States.CollectedAnim);
        }

        /// <summary>
        /// The page tables send only SetsGroup5 (page 1) and SetsGroup11 (page 2) to slot 5's
        /// groupsState.
        /// </summary>
        public void Set5groupsState_SetsGroup1()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup1);
        }

        public void Set5groupsState_SetsGroup2()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup2);
        }

        public void Set5groupsState_SetsGroup3()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup3);
        }

        public void Set5groupsState_SetsGroup4()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup4);
        }

        /// <summary>
        /// Fifth entry of _group1SetsActions.
        /// </summary>
        public void Set5groupsState_SetsGroup5()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup5);
        }

        public void Set5groupsState_SetsGroup6()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup6);
        }

        public void Set5groupsState_SetsGroup7()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup7);
        }

        public void Set5groupsState_SetsGroup8()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup8);
        }

        public void Set5groupsState_SetsGroup9()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup9);
        }

        public void Set5groupsState_SetsGroup10()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup10);
        }

        /// <summary>
        /// Fifth entry of _group2SetsActions, which puts set 11 in slot 5 on page 2.
        /// </summary>
        public void Set5groupsState_SetsGroup11()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup11);
        }

        public void Set5groupsState_SetsGroup12()
        {
            _set5groupsState.StateMachine.SendEvent(States.SetsGroup12);
        }

        /// <summary>
        /// Visual state only; the click on _set5groupBtn calls OnSetOnPageClicked(5).
        /// </summary>
        public void Set5groupBtn_Up()
        {
            _set5groupBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Stored as NewCounterDisabledStates[4]. The Show and Outro wrappers below are
        /// NewCounterEnabledStates[4] and _newCounterStatesOutro[4].
        /// </summary>
        public void Set5counterStatesContainer_HideCounter()
        {
            _set5counterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }

        public void Set5counterStatesContainer_ShowCounter()
        {
            _set5counterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }

        public void Set5counterStatesContainer_OutroCounter()
        {
            _set5counterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }

        /// <summary>
        /// Stored as _notCompletedStateBadges[4]. The Show, Outro and CounterComplete wrappers
        /// below sit at index 4 of their lists.
        /// </summary>
        public void Set5completeStatesContainer_HideComplete()
        {
            _set5completeStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }

        public void Set5completeStatesContainer_ShowComplete()
        {
            _set5completeStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }

        public void Set5completeStatesContainer_OutroComplete()
        {
            _set5completeStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }

        public void Set5completeStatesContainer_CounterComplete()
        {
            _set5completeStatesContainer.StateMachine.SendEvent(States.CounterComplete);
        }

        /// <summary>
        /// Start of the slot 4 block, index 3 in the per-slot lists.
        /// </summary>
        public void Set4_HiddenIcon()
        {
            _set4.StateMachine.SendEvent(States.HiddenIcon);
        }

        public void Set4_Uncollected()
        {
            _set4.StateMachine.SendEvent(States.Uncollected);
        }

        /// <summary>
        /// Reached as CollectedStates[3] from SetGroupCollectedState(3, true).
        /// </summary>
        public void Set4_Collected()
        {
            _set4.StateMachine.SendEvent(States.Collected);
        }

        public void Set4_OutroUncollected()
        {
            _set4.StateMachine.SendEvent(States.OutroUncollected);
        }

        public void Set4_OutroCollected()
        {
            _set4.StateMachine.SendEvent(States.OutroCollected);
        }

        public void Set4_CollectedAnim()
        {
            _set4.StateMachine.SendEvent(States.CollectedAnim);
        }

        public void Set4groupsState_SetsGroup1()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup1);
        }

        public void Set4groupsState_SetsGroup2()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup2);
        }

        public void Set4groupsState_SetsGroup3()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup3);
        }

        /// <summary>
        /// Fourth entry of _group1SetsActions; the page tables send slot 4 only SetsGroup4 and
        /// SetsGroup10.
        /// </summary>
        public void Set4groupsState_SetsGroup4()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup4);
        }

        public void Set4groupsState_SetsGroup5()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup5);
        }

        public void Set4groupsState_SetsGroup6()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup6);
        }

        public void Set4groupsState_SetsGroup7()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup7);
        }

        public void Set4groupsState_SetsGroup8()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup8);
        }

        public void Set4groupsState_SetsGroup9()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup9);
        }

        /// <summary>
        /// Fourth entry of _group2SetsActions, which puts set 10 in slot 4.
        /// </summary>
        public void Set4groupsState_SetsGroup10()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup10);
        }

        public void Set4groupsState_SetsGroup11()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup11);
        }

        public void Set4groupsState_SetsGroup12()
        {
            _set4groupsState.StateMachine.SendEvent(States.SetsGroup12);
        }

        public void Set4groupBtn_Up()
        {
            _set4groupBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Index 3 in NewCounterDisabledStates. ShowCounter and OutroCounter below are index 3 in
        /// their lists.
        /// </summary>
        public void Set4counterStatesContainer_HideCounter()
        {
            _set4counterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }

        public void Set4counterStatesContainer_ShowCounter()
        {
            _set4counterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }

        public void Set4counterStatesContainer_OutroCounter()
        {
            _set4counterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }

        /// <summary>
        /// Index 3 in _notCompletedStateBadges. The other complete events below follow the same
        /// index.
        /// </summary>
        public void Set4completeStatesContainer_HideComplete()
        {
            _set4completeStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }

        public void Set4completeStatesContainer_ShowComplete()
        {
            _set4completeStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }

        public void Set4completeStatesContainer_OutroComplete()
        {
            _set4completeStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }

        public void Set4completeStatesContainer_CounterComplete()
        {
            _set4completeStatesContainer.StateMachine.SendEvent(States.CounterComplete);
        }

        /// <summary>
        /// Start of the slot 3 block, index 2 in the per-slot lists. For example,
        /// SetGroupCollectedState(2, false) sends Uncollected to _set3.
        /// </summary>
        public void Set3_HiddenIcon()
        {
            _set3.StateMachine.SendEvent(States.HiddenIcon);
        }

        public void Set3_Uncollected()
        {
            _set3.StateMachine.SendEvent(States.Uncollected);
        }

        /// <summary>
        /// Reached as CollectedStates[2].
        /// </summary>
        public void Set3_Collected()
        {
            _set3.StateMachine.SendEvent(States.Collected);
        }

        public void Set3_OutroUncollected()
        {
            _set3.StateMachine.SendEvent(States.OutroUncollected);
        }

        public void Set3_OutroCollected()
        {
            _set3.StateMachine.SendEvent(States.OutroCollected);
        }

        public void Set3_CollectedAnim()
        {
            _set3.StateMachine.SendEvent(States.CollectedAnim);
        }

        public void Set3groupsState_SetsGroup1()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup1);
        }

        public void Set3groupsState_SetsGroup2()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup2);
        }

        /// <summary>
        /// Third entry of _group1SetsActions; slot 3 is sent only SetsGroup3 and SetsGroup9.
        /// </summary>
        public void Set3groupsState_SetsGroup3()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup3);
        }

        public void Set3groupsState_SetsGroup4()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup4);
        }

        public void Set3groupsState_SetsGroup5()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup5);
        }

        public void Set3groupsState_SetsGroup6()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup6);
        }

        public void Set3groupsState_SetsGroup7()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup7);
        }

        public void Set3groupsState_SetsGroup8()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup8);
        }

        /// <summary>
        /// Third entry of _group2SetsActions.
        /// </summary>
        public void Set3groupsState_SetsGroup9()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup9);
        }

        public void Set3groupsState_SetsGroup10()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup10);
        }

        public void Set3groupsState_SetsGroup11()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup11);
        }

        public void Set3groupsState_SetsGroup12()
        {
            _set3groupsState.StateMachine.SendEvent(States.SetsGroup12);
        }

        public void Set3groupBtn_Up()
        {
            _set3groupBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Index 2 in NewCounterDisabledStates. The other counter wrappers below follow the same
        /// index.
        /// </summary>
        public void Set3counterStatesContainer_HideCounter()
        {
            _set3counterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }

        public void Set3counterStatesContainer_ShowCounter()
        {
            _set3counterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }

        public void Set3counterStatesContainer_OutroCounter()
        {
            _set3counterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }

        /// <summary>
        /// Index 2 in _notCompletedStateBadges. The other complete wrappers below follow the same
        /// index.
        /// </summary>
        public void Set3completeStatesContainer_HideComplete()
        {
            _set3completeStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }

        public void Set3completeStatesContainer_ShowComplete()
        {
            _set3completeStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }

        public void Set3completeStatesContainer_OutroComplete()
        {
            _set3completeStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }

        public void Set3completeStatesContainer_CounterComplete()
        {
            _set3completeStatesContainer.StateMachine.SendEvent(States.CounterComplete);
        }

        /// <summary>
        /// Start of the slot 2 block, index 1 in the per-slot lists.
        /// </summary>
        public void Set2_HiddenIcon()
        {
            _set2.StateMachine.SendEvent(States.HiddenIcon);
        }

        public void Set2_Uncollected()
        {
            _set2.StateMachine.SendEvent(States.Uncollected);
        }

        /// <summary>
        /// Reached as CollectedStates[1].
        /// </summary>
        public void Set2_Collected()
        {
            _set2.StateMachine.SendEvent(States.Collected);
        }

        public void Set2_OutroUncollected()
        {
            _set2.StateMachine.SendEvent(States.OutroUncollected);
        }

        public void Set2_OutroCollected()
        {
            _set2.StateMachine.SendEvent(States.OutroCollected);
        }

        public void Set2_CollectedAnim()
        {
            _set2.StateMachine.SendEvent(States.CollectedAnim);
        }

        public void Set2groupsState_SetsGroup1()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup1);
        }

        /// <summary>
        /// Second entry of _group1SetsActions; slot 2 is sent only SetsGroup2 and SetsGroup8.
        /// </summary>
        public void Set2groupsState_SetsGroup2()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup2);
        }

        public void Set2groupsState_SetsGroup3()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup3);
        }

        public void Set2groupsState_SetsGroup4()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup4);
        }

        public void Set2groupsState_SetsGroup5()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup5);
        }

        public void Set2groupsState_SetsGroup6()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup6);
        }

        public void Set2groupsState_SetsGroup7()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup7);
        }

        /// <summary>
        /// Second entry of _group2SetsActions.
        /// </summary>
        public void Set2groupsState_SetsGroup8()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup8);
        }

        public void Set2groupsState_SetsGroup9()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup9);
        }

        public void Set2groupsState_SetsGroup10()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup10);
        }

        public void Set2groupsState_SetsGroup11()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup11);
        }

        public void Set2groupsState_SetsGroup12()
        {
            _set2groupsState.StateMachine.SendEvent(States.SetsGroup12);
        }

        public void Set2groupBtn_Up()
        {
            _set2groupBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Index 1 in NewCounterDisabledStates. The other counter wrappers below follow the same
        /// index.
        /// </summary>
        public void Set2counterStatesContainer_HideCounter()
        {
            _set2counterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }

        public void Set2counterStatesContainer_ShowCounter()
        {
            _set2counterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }

        public void Set2counterStatesContainer_OutroCounter()
        {
            _set2counterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }

        /// <summary>
        /// Index 1 in _notCompletedStateBadges. The other complete wrappers below follow the same
        /// index.
        /// </summary>
        public void Set2completeStatesContainer_HideComplete()
        {
            _set2completeStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }

        public void Set2completeStatesContainer_ShowComplete()
        {
            _set2completeStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }

        public void Set2completeStatesContainer_OutroComplete()
        {
            _set2completeStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }

        public void Set2completeStatesContainer_CounterComplete()
        {
            _set2completeStatesContainer.StateMachine.SendEvent(States.CounterComplete);
        }

        /// <summary>
        /// Start of the slot 1 block, index 0 in the per-slot lists. In SetOutroGroupStateAsync
        /// this is the one slot that starts without the SetDelayTime wait.
        /// </summary>
        public void Set1_HiddenIcon()
        {
            _set1.StateMachine.SendEvent(States.HiddenIcon);
        }

        public void Set1_Uncollected()
        {
            _set1.StateMachine.SendEvent(States.Uncollected);
        }

        /// <summary>
        /// Reached as CollectedStates[0].
        /// </summary>
        public void Set1_Collected()
        {
            _set1.StateMachine.SendEvent(States.Collected);
        }

        public void Set1_OutroUncollected()
        {
            _set1.StateMachine.SendEvent(States.OutroUncollected);
        }

        public void Set1_OutroCollected()
        {
            _set1.StateMachine.SendEvent(States.OutroCollected);
        }

        public void Set1_CollectedAnim()
        {
            _set1.StateMachine.SendEvent(States.CollectedAnim);
        }

        /// <summary>
        /// First entry of _group1SetsActions; slot 1 is sent only SetsGroup1 and SetsGroup7.
        /// </summary>
        public void Set1groupsState_SetsGroup1()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup1);
        }

        public void Set1groupsState_SetsGroup2()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup2);
        }

        public void Set1groupsState_SetsGroup3()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup3);
        }

        public void Set1groupsState_SetsGroup4()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup4);
        }

        public void Set1groupsState_SetsGroup5()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup5);
        }

        public void Set1groupsState_SetsGroup6()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup6);
        }

        /// <summary>
        /// First entry of _group2SetsActions.
        /// </summary>
        public void Set1groupsState_SetsGroup7()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup7);
        }

        public void Set1groupsState_SetsGroup8()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup8);
        }

        public void Set1groupsState_SetsGroup9()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup9);
        }

        public void Set1groupsState_SetsGroup10()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup10);
        }

        public void Set1groupsState_SetsGroup11()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup11);
        }

        public void Set1groupsState_SetsGroup12()
        {
            _set1groupsState.StateMachine.SendEvent(States.SetsGroup12);
        }

        public void Set1groupBtn_Up()
        {
            _set1groupBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Index 0 in NewCounterDisabledStates. The other counter wrappers below follow the same
        /// index.
        /// </summary>
        public void Set1counterStatesContainer_HideCounter()
        {
            _set1counterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }

        public void Set1counterStatesContainer_ShowCounter()
        {
            _set1counterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }

        public void Set1counterStatesContainer_OutroCounter()
        {
            _set1counterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }

        /// <summary>
        /// Index 0 in _notCompletedStateBadges. The other complete wrappers below follow the same
        /// index.
        /// </summary>
        public void Set1completeStatesContainer_HideComplete()
        {
            _set1completeStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }

        public void Set1completeStatesContainer_ShowComplete()
        {
            _set1completeStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }

        public void Set1completeStatesContainer_OutroComplete()
        {
            _set1completeStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }

        /// <summary>
        /// ShowCompleteWithNewBadges[0].
        /// </summary>
        public void Set1completeStatesContainer_CounterComplete()
        {
            _set1completeStatesContainer.StateMachine.SendEvent(States.CounterComplete);
        }

        /// <summary>
        /// Mini-game button state pair. Nothing in the main control calls these, so the mini-game
        /// button's owner switches them.
        /// </summary>
        public void MiniGameBtnStates_MiniGameOff()
        {
            _miniGameBtnStates.StateMachine.SendEvent(States.MiniGameOff);
        }

        public void MiniGameBtnStates_MiniGameOn()
        {
            _miniGameBtnStates.StateMachine.SendEvent(States.MiniGameOn);
        }

        /// <summary>
        /// Visual Up state for the mini-game button. Its holder is exposed as MiniGameButtonHolder.
        /// </summary>
        public void MiniGameBtn_Up()
        {
            _miniGameBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Visual state only. The info button's Clicked event is handled by
        /// OnMainPageTooltipClicked, which sends IntroTooltip.
        /// </summary>
        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// HideTooltip has only this synchronous wrapper. IntroTooltip and OutroTooltip also have
        /// async forms.
        /// </summary>
        public void TooltipStates_HideTooltip()
        {
            _tooltipStates.StateMachine.SendEvent(States.HideTooltip);
        }

        public void TooltipStates_IntroTooltip()
        {
            _tooltipStates.StateMachine.SendEvent(States.IntroTooltip);
        }

        public void TooltipStates_OutroTooltip()
        {
            _tooltipStates.StateMachine.SendEvent(States.OutroTooltip);
        }

        /// <summary>
        /// Called from ShowArrowLeftState in the main control.
        /// </summary>
        public void ArrowLeft_Up()
        {
            _arrow_left.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Called from ShowArrowRightState in the main control.
        /// </summary>
        public void ArrowRight_Up()
        {
            _arrow_right.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Used by SkipPageSound only when the swipe area is already in SoundOn.
        /// </summary>
        public void SwipeArea_SoundOff()
        {
            _swipeArea.StateMachine.SendEvent(States.SoundOff);
        }

        public void SwipeArea_SoundOn()
        {
            _swipeArea.StateMachine.SendEvent(States.SoundOn);
        }

        /// <summary>
        /// Start of the async wrappers. Each returns the Task from PostStateMachineEventAsync on
        /// the node and forwards the token unchanged, so when the Task completes is decided by
        /// PostStateMachineEventAsync. A default token means no cancellation.
        /// </summary>
        public Task IntroFinished_Init_Async(CancellationToken token = default)
        {
            return _introFinished.PostStateMachineEventAsync(States.Init, token);
        }

        public Task IntroFinished_Hide_Async(CancellationToken token = default)
        {
            return _introFinished.PostStateMachineEventAsync(States.Hide, token);
        }

        public Task MainContentStates_Init_Async(CancellationToken token = default)
        {
            return _mainContentStates.PostStateMachineEventAsync(States.Init, token);
        }

        public Task MainContentStates_Hide_Async(CancellationToken token = default)
        {
            return _mainContentStates.PostStateMachineEventAsync(States.Hide, token);
        }

        /// <summary>
        /// Async forms exist for all four _setStates events.
        /// </summary>
        public Task SetStates_Hide_Async(CancellationToken token = default)
        {
            return _setStates.PostStateMachineEventAsync(States.Hide, token);
        }

        public Task SetStates_Init_Async(CancellationToken token = default)
        {
            return _setStates.PostStateMachineEventAsync(States.Init, token);
        }

        public Task SetStates_Disappear_Async(CancellationToken token = default)
        {
            return _setStates.PostStateMachineEventAsync(States.Disappear, token);
        }

        /// <summary>
        /// Posts the same event as RunSetAppearAnimationAsync in the main control.
        /// </summary>
        public Task SetStates_Appear_Async(CancellationToken token = default)
        {
            return _setStates.PostStateMachineEventAsync(States.Appear, token);
        }

        /// <summary>
        /// The per-slot async wrappers cover the resting, outro and CollectedAnim events but not
        /// HiddenIcon.
        /// </summary>
        public Task Set6_Uncollected_Async(CancellationToken token = default)
        {
            return _set6.PostStateMachineEventAsync(States.Uncollected, token);
        }

        public Task Set6_Collected_Async(CancellationToken token = default)
        {
            return _set6.PostStateMachineEventAsync(States.Collected, token);
        }

        public Task Set6_OutroUncollected_Async(CancellationToken token = default)
        {
            return _set6.PostStateMachineEventAsync(States.OutroUncollected, token);
        }

        public Task Set6_OutroCollected_Async(CancellationToken token = default)
        {
            return _set6.PostStateMachineEventAsync(States.OutroCollected, token);
        }

        /// <summary>
        /// Same event that ExecuteGroupCollectedAnimAsync(5) posts through _collectedStatesAnim[5].
        /// </summary>
        public Task Set6_CollectedAnim_Async(CancellationToken token = default)
        {
            return _set6.PostStateMachineEventAsync(States.CollectedAnim, token);
        }

        /// <summary>
        /// Only ShowCounter and OutroCounter have async forms; HideCounter is synchronous only.
        /// </summary>
        public Task Set6counterStatesContainer_ShowCounter_Async(CancellationToken token = default)
        {
            return _set6counterStatesContainer.PostStateMachineEventAsync(States.ShowCounter, token);
        }

        public Task Set6counterStatesContainer_OutroCounter_Async(CancellationToken token = default)
        {
            return _set6counterStatesContainer.PostStateMachineEventAsync(States.OutroCounter, token);
        }

        /// <summary>
        /// ShowComplete, OutroComplete and CounterComplete have async forms; HideComplete does not.
        /// </summary>
        public Task Set6completeStatesContainer_ShowComplete_Async(CancellationToken token = default)
        {
            return _set6completeStatesContainer.PostStateMachineEventAsync(States.ShowComplete, token);
        }

        public Task Set6completeStatesContainer_OutroComplete_Async(CancellationToken token = default)
        {
            return _set6completeStatesContainer.PostStateMachineEventAsync(States.OutroComplete, token);
        }

        public Task Set6completeStatesContainer_CounterComplete_Async(CancellationToken token = default)
        {
            return _set6completeStatesContainer.PostStateMachineEventAsync(States.CounterComplete, token);
        }

        /// <summary>
        /// Slot 5 async wrappers, matching index 4 of the main control's lists.
        /// </summary>
        public Task Set5_Uncollected_Async(CancellationToken token = default)
        {
            return _set5.PostStateMachineEventAsync(States.Uncollected, token);
        }

        public Task Set5_Collected_Async(CancellationToken token = default)
        {
            return _set5.PostStateMachineEventAsync(States.Collected, token);
        }

        public Task Set5_OutroUncollected_Async(CancellationToken token = default)
        {
            return _set5.PostStateMachineEventAsync(States.OutroUncollected, token);
        }

        public Task Set5_OutroCollected_Async(CancellationToken token = default)
        {
            return _set5.PostStateMachineEventAsync(States.OutroCollected, token);
        }

        public Task Set5_CollectedAnim_Async(CancellationToken token = default)
        {
            return _set5.PostStateMachineEventAsync(States.CollectedAnim, token);
        }

        public Task Set5counterStatesContainer_ShowCounter_Async(CancellationToken token = default)
        {
            return _set5counterStatesContainer.PostStateMachineEventAsync(States.ShowCounter, token);
        }

        public Task Set5counterStatesContainer_OutroCounter_Async(CancellationToken token = default)
        {
            return _set5counterStatesContainer.PostStateMachineEventAsync(States.OutroCounter, token);
        }

        public Task Set5completeStatesContainer_ShowComplete_Async(CancellationToken token = default)
        {
            return _set5completeStatesContainer.PostStateMachineEventAsync(States.ShowComplete, token);
        }

        public Task Set5completeStatesContainer_OutroComplete_Async(CancellationToken token = default)
        {
            return _set5completeStatesContainer.PostStateMachineEventAsync(States.OutroComplete, token);
        }

        public Task Set5completeStatesContainer_CounterComplete_Async(CancellationToken token = default)
        {
            return _set5completeStatesContainer.PostStateMachineEventAsync(States.CounterComplete, token);
        }

        /// <summary>
        /// Slot 4 async wrappers, matching index 3.
        /// </summary>
        public Task Set4_Uncollected_Async(CancellationToken token = default)
        {
            return _set4.PostStateMachineEventAsync(States.Uncollected, token);
        }

        public Task Set4_Collected_Async(CancellationToken token = default)
        {
            return _set4.PostStateMachineEventAsync(States.Collected, token);
        }

        public Task Set4_OutroUncollected_Async(CancellationToken token = default)
        {
            return _set4.PostStateMachineEventAsync(States.OutroUncollected, token);
        }

        public Task Set4_OutroCollected_Async(CancellationToken token = default)
        {
            return _set4.PostStateMachineEventAsync(States.OutroCollected, token);
        }

        public Task Set4_CollectedAnim_Async(CancellationToken token = default)
        {
            return _set4.PostStateMachineEventAsync(States.CollectedAnim, token);
        }

        public Task Set4counterStatesContainer_ShowCounter_Async(CancellationToken token = default)
        {
            return _set4counterStatesContainer.PostStateMachineEventAsync(States.ShowCounter, token);
        }

        public Task Set4counterStatesContainer_OutroCounter_Async(CancellationToken token = default)
        {
            return _set4counterStatesContainer.PostStateMachineEventAsync(States.OutroCounter, token);
        }

        public Task Set4completeStatesContainer_ShowComplete_Async(CancellationToken token = default)
        {
            return _set4completeStatesContainer.PostStateMachineEventAsync(States.ShowComplete, token);
        }

        public Task Set4completeStatesContainer_OutroComplete_Async(CancellationToken token = default)
        {
            return _set4completeStatesContainer.PostStateMachineEventAsync(States.OutroComplete, token);
        }

        public Task Set4completeStatesContainer_CounterComplete_Async(CancellationToken token = default)
        {
            return _set4completeStatesContainer.PostStateMachineEventAsync(States.CounterComplete, token);
        }

        /// <summary>
        /// Slot 3 async wrappers, matching index 2.
        /// </summary>
        public Task Set3_Uncollected_Async(CancellationToken token = default)
        {
            return _set3.PostStateMachineEventAsync(States.Uncollected, token);
        }

        public Task Set3_Collected_Async(CancellationToken token = default)
        {
            return _set3.PostStateMachineEventAsync(States.Collected, token);
        }

        public Task Set3_OutroUncollected_Async(CancellationToken token = default)
        {
            return _set3.PostStateMachineEventAsync(States.OutroUncollected, token);
        }

        public Task Set3_OutroCollected_Async(CancellationToken token = default)
        {
            return _set3.PostStateMachineEventAsync(States.OutroCollected, token);
        }

        public Task Set3_CollectedAnim_Async(CancellationToken token = default)
        {
            return _set3.PostStateMachineEventAsync(States.CollectedAnim, token);
        }

        public Task Set3counterStatesContainer_ShowCounter_Async(CancellationToken token = default)
        {
            return _set3counterStatesContainer.PostStateMachineEventAsync(States.ShowCounter, token);
        }

        public Task Set3counterStatesContainer_OutroCounter_Async(CancellationToken token = default)
        {
            return _set3counterStatesContainer.PostStateMachineEventAsync(States.OutroCounter, token);
        }

        public Task Set3completeStatesContainer_ShowComplete_Async(CancellationToken token = default)
        {
            return _set3completeStatesContainer.PostStateMachineEventAsync(States.ShowComplete, token);
        }

        public Task Set3completeStatesContainer_OutroComplete_Async(CancellationToken token = default)
        {
            return _set3completeStatesContainer.PostStateMachineEventAsync(States.OutroComplete, token);
        }

        public Task Set3completeStatesContainer_CounterComplete_Async(CancellationToken token = default)
        {
            return _set3completeStatesContainer.PostStateMachineEventAsync(States.CounterComplete, token);
        }

        /// <summary>
        /// Slot 2 async wrappers, matching index 1.
        /// </summary>
        public Task Set2_Uncollected_Async(CancellationToken token = default)
        {
            return _set2.PostStateMachineEventAsync(States.Uncollected, token);
        }

        public Task Set2_Collected_Async(CancellationToken token = default)
        {
            return _set2.PostStateMachineEventAsync(States.Collected, token);
        }

        public Task Set2_OutroUncollected_Async(CancellationToken token = default)
        {
            return _set2.PostStateMachineEventAsync(States.OutroUncollected, token);
        }

        public Task Set2_OutroCollected_Async(CancellationToken token = default)
        {
            return _set2.PostStateMachineEventAsync(States.OutroCollected, token);
        }

        public Task Set2_CollectedAnim_Async(CancellationToken token = default)
        {
            return _set2.PostStateMachineEventAsync(States.CollectedAnim, token);
        }

        public Task Set2counterStatesContainer_ShowCounter_Async(CancellationToken token = default)
        {
            return _set2counterStatesContainer.PostStateMachineEventAsync(States.ShowCounter, token);
        }

        public Task Set2counterStatesContainer_OutroCounter_Async(CancellationToken token = default)
        {
            return _set2counterStatesContainer.PostStateMachineEventAsync(States.OutroCounter, token);
        }

        public Task Set2completeStatesContainer_ShowComplete_Async(CancellationToken token = default)
        {
            return _set2completeStatesContainer.PostStateMachineEventAsync(States.ShowComplete, token);
        }

        public Task Set2completeStatesContainer_OutroComplete_Async(CancellationToken token = default)
        {
            return _set2completeStatesContainer.PostStateMachineEventAsync(States.OutroComplete, token);
        }

        public Task Set2completeStatesContainer_CounterComplete_Async(CancellationToken token = default)
        {
            return _set2completeStatesContainer.PostStateMachineEventAsync(States.CounterComplete, token);
        }

        /// <summary>
        /// Slot 1 async wrappers, matching index 0.
        /// </summary>
        public Task Set1_Uncollected_Async(CancellationToken token = default)
        {
            return _set1.PostStateMachineEventAsync(States.Uncollected, token);
        }

        public Task Set1_Collected_Async(CancellationToken token = default)
        {
            return _set1.PostStateMachineEventAsync(States.Collected, token);
        }

        public Task Set1_OutroUncollected_Async(CancellationToken token = default)
        {
            return _set1.PostStateMachineEventAsync(States.OutroUncollected, token);
        }

        public Task Set1_OutroCollected_Async(CancellationToken token = default)
        {
            return _set1.PostStateMachineEventAsync(States.OutroCollected, token);
        }

        public Task Set1_CollectedAnim_Async(CancellationToken token = default)
        {
            return _set1.PostStateMachineEventAsync(States.CollectedAnim, token);
        }

        public Task Set1counterStatesContainer_ShowCounter_Async(CancellationToken token = default)
        {
            return _set1counterStatesContainer.PostStateMachineEventAsync(States.ShowCounter, token);
        }

        public Task Set1counterStatesContainer_OutroCounter_Async(CancellationToken token = default)
        {
            return _set1counterStatesContainer.PostStateMachineEventAsync(States.OutroCounter, token);
        }

        public Task Set1completeStatesContainer_ShowComplete_Async(CancellationToken token = default)
        {
            return _set1completeStatesContainer.PostStateMachineEventAsync(States.ShowComplete, token);
        }

        public Task Set1completeStatesContainer_OutroComplete_Async(CancellationToken token = default)
        {
            return _set1completeStatesContainer.PostStateMachineEventAsync(States.OutroComplete, token);
        }

        public Task Set1completeStatesContainer_CounterComplete_Async(CancellationToken token = default)
        {
            return _set1completeStatesContainer.PostStateMachineEventAsync(States.CounterComplete, token);
        }

        /// <summary>
        /// Awaitable forms for the two tooltip transitions.
        /// </summary>
        public Task TooltipStates_IntroTooltip_Async(CancellationToken token = default)
        {
            return _tooltipStates.PostStateMachineEventAsync(States.IntroTooltip, token);
        }

        public Task TooltipStates_OutroTooltip_Async(CancellationToken token = default)
        {
            return _tooltipStates.PostStateMachineEventAsync(States.OutroTooltip, token);
        }
    }
}
