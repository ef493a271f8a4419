/*
 * Drives a four-slot album page by sending named events to the state machines of scene nodes that
 * it finds by id. InitializeComponents resolves every node from the scene tree. OnInitialize then
 * packs the per-slot event methods into lists, where index 0 to 3 stands for slot 1 to 4, so an
 * overridden method can reach a set by its position on the page. Paging maps page 1, 2 or 3 to
 * group events 1-4, 5-8 or 9-12 on the four slots, and nav-dot tables hold the page and transition
 * animations. Outro calls start each slot after the first after a fixed delay, then wait for that
 * slot's stopAnimation signal or cancellation; badge and counter outros play only from their
 * visible states.
 */
namespace ZALVETIA.Common.UI.UserInterface.LantavexAscension.MainPage
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Utils;
    using UserInterface.CollectiblesCommon.Album;
    using TaskCompletionSource = Slots.Common.TaskCompletionSource;

    /// <summary>
    /// Ties this control to a dynamic scene resource; InitializeComponents looks up every node
    /// field below inside _sceneObject.
    /// </summary>
    [DynamicSceneResource("{LantavexAscension}/Album/albumPage.object", AsyncStates.Background)]
    public class LantavexAscensionMainPageUiControl : AlbumUiControlBase
    {
        /// <summary>
        /// Maps page numbers 1 to 3 to the four groupsState actions for that page.
        /// InitializeKingdomsAnimation fills it and SetupSetsGroup reads it, and any other key
        /// throws.
        /// </summary>
        private Dictionary<int, List<Action>> _setsGroupAnimations;

        /// <summary>
        /// Per-slot actions, index 0 to 3 for slot 1 to 4, that send uncollected to a slot's root
        /// node; the collected counterpart is the inherited CollectedStates.
        /// </summary>
        private List<Action> _notCollectedState;

        /// <summary>
        /// Per-slot closures from SlotOutroUncollectedFactory that post outroUncollected to the
        /// slot root node.
        /// </summary>
        private List<Action> _notCollectedStateOutro;

        /// <summary>
        /// Per-slot closures from SlotOutroCollectedFactory that post outroCollected to the slot
        /// root node.
        /// </summary>
        private List<Action> _collectedStatesOutro;

        /// <summary>
        /// Per-slot actions sending hide_complete to the badge container; used both to show the
        /// not-completed badge and to hide a badge.
        /// </summary>
        private List<Action> _notCompletedStateBadges;

        /// <summary>
        /// Per-slot actions sending outro_complete; OutroSetCollectedBadge runs them only while the
        /// badge is in show_complete.
        /// </summary>
        private List<Action> _notCompletedStateBadgesOutro;

        /// <summary>
        /// Per-slot actions sending outro_counter; OutroNewItemsDisabledState runs them only while
        /// the counter is in show_counter.
        /// </summary>
        private List<Action> _newCounterStatesOutro;

        /// <summary>
        /// Group actions for page 1, one per slot in slot order. The page 2 and page 3 lists below
        /// have the same layout with groups 5-8 and 9-12.
        /// </summary>
        private List<Action> _group1SetsActions;

        private List<Action> _group2SetsActions;

        private List<Action> _group3SetsActions;

        /// <summary>
        /// Badge containers per slot, queried with IsInState so that hide and outro events go out
        /// only from matching states.
        /// </summary>
        private List<ControlNode> _currentCompleteStatesSlotContainer;

        /// <summary>
        /// New-item counter containers per slot, queried with IsInState in the same way as the
        /// badge containers.
        /// </summary>
        private List<ControlNode> _currentCounterStatesSlotContainer;

        /// <summary>
        /// Slot root nodes, index 0 to 3 for slot 1 to 4; SetOutroGroupStateAsync attaches its
        /// stopAnimation filter to these.
        /// </summary>
        private List<ControlNode> _slotsCurrent;

        /// <summary>
        /// Pause, in the units GameTimer.Wait takes, before the outro of every slot except index 0.
        /// </summary>
        private const int SetDelayTime = 100;

        /// <summary>
        /// The node fields from here on are set only in InitializeComponents, and each is looked up
        /// under the node that holds it in the scene. They stay null until that method runs.
        /// </summary>
        protected ControlNode _introFinished;

        protected BoundsLayoutElementNode _scaleNode;

        protected WidgetNode _swipeArea;

        protected SpriteNode _bg_first;

        protected ControlNode _introTrigger;

        protected ControlNode _contentStates;

        protected RenderStatesNode _statueStates;

        protected ControlNode _godStates;

        protected RenderStatesNode _miniGameButtonHolder;

        protected ButtonNode _fortuneInfoBtn;

        protected SpriteNode _movieClip266;

        protected RenderStatesNode _wheelHolder;

        protected ButtonNode _arrow_left;

        protected ButtonNode _arrow_right;

        protected ControlNode _navDots;

        protected ContainerNode _progressHolder;

        protected ControlNode _slot4current;

        protected ControlNode _slot2current;

        protected ControlNode _slot3current;

        protected ControlNode _slot1current;

        protected ControlNode _slot4currentgroupsState;

        protected ControlNode _slot2currentgroupsState;

        protected ControlNode _slot3currentgroupsState;

        protected ControlNode _slot1currentgroupsState;

        protected BitmapTextNode _slot4currentitemsCounter;

        protected BitmapTextNode _slot2currentitemsCounter;

        protected BitmapTextNode _slot3currentitemsCounter;

        protected BitmapTextNode _slot1currentitemsCounter;

        protected ColorCorrectionNode _slot4currentsweep;

        protected ColorCorrectionNode _slot2currentsweep;

        protected ColorCorrectionNode _slot3currentsweep;

        protected ColorCorrectionNode _slot1currentsweep;

        protected ContainerNode _slot4currentuncollectedOutro;

        protected ContainerNode _slot2currentuncollectedOutro;

        protected ContainerNode _slot3currentuncollectedOutro;

        protected ContainerNode _slot1currentuncollectedOutro;

        protected ButtonNode _slot4currentgroupBtn;

        protected ButtonNode _slot2currentgroupBtn;

        protected ButtonNode _slot3currentgroupBtn;

        protected ButtonNode _slot1currentgroupBtn;

        protected ControlNode _slot4currentcounterStatesContainer;

        protected ControlNode _slot2currentcounterStatesContainer;

        protected ControlNode _slot3currentcounterStatesContainer;

        protected ControlNode _slot1currentcounterStatesContainer;

        protected ControlNode _slot4currentcompleteStatesContainer;

        protected ControlNode _slot2currentcompleteStatesContainer;

        protected ControlNode _slot3currentcompleteStatesContainer;

        protected ControlNode _slot1currentcompleteStatesContainer;

        protected BitmapTextNode _slot4currentcounterStatesContainercounterNewItemsTxt;

        protected BitmapTextNode _slot2currentcounterStatesContainercounterNewItemsTxt;

        protected BitmapTextNode _slot3currentcounterStatesContainercounterNewItemsTxt;

        protected BitmapTextNode _slot1currentcounterStatesContainercounterNewItemsTxt;

        /// <summary>
        /// Event names sent to node state machines. Some of them also serve as state names in
        /// IsInState checks (hide_complete, show_complete, hide_counter, show_counter, soundOn), so
        /// renaming one changes both the event and the state test.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Hide = "hide";
            public const string NodeOn = "nodeOn";
            public const string NodeOff = "nodeOff";
            public const string Disappear = "disappear";
            public const string Appear = "appear";
            public const string HiddenIcon = "hiddenIcon";
            public const string Uncollected = "uncollected";
            public const string Collected = "collected";
            public const string OutroUncollected = "outroUncollected";
            public const string OutroCollected = "outroCollected";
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
            public const string Up = "up";
            public const string HideCounter = "hide_counter";
            public const string ShowCounter = "show_counter";
            public const string OutroCounter = "outro_counter";
            public const string HideComplete = "hide_complete";
            public const string ShowComplete = "show_complete";
            public const string OutroComplete = "outro_complete";
            public const string CouterComplete = "couter_complete";
            public const string Dis = "dis";
            public const string Page1 = "page1";
            public const string N1to2 = "1to2";
            public const string N2to1 = "2to1";
            public const string Page2 = "page2";
            public const string N2to3 = "2to3";
            public const string N3to2 = "3to2";
            public const string Page3 = "page3";
            public const string SoundOff = "soundOff";
            public const string SoundOn = "soundOn";
        }

        /// <summary>
        /// Raised when the fortune info button is clicked; OnMainPageTooltipClicked invokes it
        /// through a null check, so it is fine to have no subscriber.
        /// </summary>
        public event Action ProgressionTooltipClick;

        /// <summary>
        /// Returns the mini-game render-states node typed as ContainerNode; the value is null until
        /// InitializeComponents has run.
        /// </summary>
        public ContainerNode MiniGameButtonHolder => _miniGameButtonHolder;

        /// <summary>
        /// Returns the statue states node, not _progressHolder; _progressHolder is what
        /// GetProgressionTooltipHolder returns.
        /// </summary>
        public ContainerNode ProgressionHolder => _statueStates;

        public LantavexAscensionMainPageUiControl(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Gives the base class the swipe area widget, the same node whose soundOn and soundOff
        /// states SkipPageSound switches.
        /// </summary>
        protected override WidgetNode GetSwipeArea()
        {
            return _swipeArea;
        }

        public ContainerNode GetProgressionTooltipHolder()
        {
            return _progressHolder;
        }

        /// <summary>
        /// Runs base initialization first, then wires the clicks and builds every lookup list. Each
        /// step dereferences fields that InitializeComponents sets, so that method must have
        /// completed before this one. The lists must also exist before any override that indexes
        /// them is called, such as SetGroupCollectedState.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            InitializeGroupButtons();

            _arrow_right.Clicked += OnNextPageClicked;
            _arrow_left.Clicked += OnPrevPageClicked;

            InitializeSlots();
            InitializeKingdomsAnimation();
            InitializeNewCounters();
            InitializeItemsCounters();
            InitializeCompleteStates();
            InitializeSlider();
            InitializePages();

            _fortuneInfoBtn.Clicked += OnMainPageTooltipClicked;
        }

        private void InitializeGroupButtons()
        {
            // The buttons pass 1-based slot numbers to OnSetOnPageClicked, while every list in
            // this class is 0-based, so slot 1's button passes 1 but slot 1's list entries sit at
            // index 0.
            _slot1currentgroupBtn.Clicked += () => OnSetOnPageClicked(1);
            _slot2currentgroupBtn.Clicked += () => OnSetOnPageClicked(2);
            _slot3currentgroupBtn.Clicked += () => OnSetOnPageClicked(3);
            _slot4currentgroupBtn.Clicked += () => OnSetOnPageClicked(4);
        }

        private void InitializeNewCounters()
        {
            // NewCounterText and the other capitalised collections are inherited. Their order must
            // stay slot 1 to 4 so that index setId reaches the same slot in every list.
            NewCounterText = new List<BitmapTextNode>
            {
                _slot1currentcounterStatesContainercounterNewItemsTxt,
                _slot2currentcounterStatesContainercounterNewItemsTxt,
                _slot3currentcounterStatesContainercounterNewItemsTxt,
                _slot4currentcounterStatesContainercounterNewItemsTxt
            };

            // show_counter per slot, used by ShowNewItemsEnabledState; the next list holds
            // hide_counter for the disabled state.
            NewCounterEnabledStates = new List<Action>
            {
                Slot1currentcounterStatesContainer_ShowCounter,
                Slot2currentcounterStatesContainer_ShowCounter,
                Slot3currentcounterStatesContainer_ShowCounter,
                Slot4currentcounterStatesContainer_ShowCounter,
            };

            NewCounterDisabledStates = new List<Action>
            {
                Slot1currentcounterStatesContainer_HideCounter,
                Slot2currentcounterStatesContainer_HideCounter,
                Slot3currentcounterStatesContainer_HideCounter,
                Slot4currentcounterStatesContainer_HideCounter,
            };

            // outro_counter per slot, played by OutroNewItemsDisabledState only from show_counter.
            _newCounterStatesOutro = new List<Action>
            {
                Slot1currentcounterStatesContainer_OutroCounter,
                Slot2currentcounterStatesContainer_OutroCounter,
                Slot3currentcounterStatesContainer_OutroCounter,
                Slot4currentcounterStatesContainer_OutroCounter,
            };
        }

        private void InitializeItemsCounters()
        {
            // itemsCounter text nodes per slot, written by SetItemsCountInternal.
            ItemCounts = new List<BitmapTextNode>
            {
                _slot1currentitemsCounter,
                _slot2currentitemsCounter,
                _slot3currentitemsCounter,
                _slot4currentitemsCounter,
            };
        }

        private void InitializeSlots()
        {
            _slotsCurrent = new List<ControlNode>
            {
                _slot1current,
                _slot2current,
                _slot3current,
                _slot4current
            };
        }

        /// <summary>
        /// Builds every badge and slot-state list in slot 1 to 4 order. All of these lists must
        /// stay in step. If one were reordered, a call for setId 2 would still change slot 3's root
        /// state but would drive another slot's badge.
        /// </summary>
        private void InitializeCompleteStates()
        {
            CollectedStates = new List<Action>
            {
                Slot1current_Collected,
                Slot2current_Collected,
                Slot3current_Collected,
                Slot4current_Collected,
            };

            // The outro entries are closures from the factories rather than the
            // SlotNcurrent_OutroCollected methods, and they post the event through
            // PostStateMachineEvent instead of StateMachine.SendEvent.
            _collectedStatesOutro = new List<Action>
            {
                SlotOutroCollectedFactory(_slot1current),
                SlotOutroCollectedFactory(_slot2current),
                SlotOutroCollectedFactory(_slot3current),
                SlotOutroCollectedFactory(_slot4current),
            };

            _notCollectedState = new List<Action>
            {
                Slot1current_Uncollected,
                Slot2current_Uncollected,
                Slot3current_Uncollected,
                Slot4current_Uncollected,
            };

            _notCollectedStateOutro = new List<Action>
            {
                SlotOutroUncollectedFactory(_slot1current),
                SlotOutroUncollectedFactory(_slot2current),
                SlotOutroUncollectedFactory(_slot3current),
                SlotOutroUncollectedFactory(_slot4current),
            };

            // show_complete per slot; this is the state that OutroSetCollectedBadge checks before
            // it plays an outro.
            ShowCompleteBadge = new List<Action>
            {
                Slot1currentcompleteStatesContainer_ShowComplete,
                Slot2currentcompleteStatesContainer_ShowComplete,
                Slot3currentcompleteStatesContainer_ShowComplete,
                Slot4currentcompleteStatesContainer_ShowComplete
            };

            _currentCompleteStatesSlotContainer = new List<ControlNode>
            {
                _slot1currentcompleteStatesContainer,
                _slot2currentcompleteStatesContainer,
                _slot3currentcompleteStatesContainer,
                _slot4currentcompleteStatesContainer,
            };

            _currentCounterStatesSlotContainer = new List<ControlNode>
            {
                _slot1currentcounterStatesContainer,
                _slot2currentcounterStatesContainer,
                _slot3currentcounterStatesContainer,
                _slot4currentcounterStatesContainer,
            };

            _notCompletedStateBadgesOutro = new List<Action>
            {
                Slot1currentcompleteStatesContainer_OutroComplete,
                Slot2currentcompleteStatesContainer_OutroComplete,
                Slot3currentcompleteStatesContainer_OutroComplete,
                Slot4currentcompleteStatesContainer_OutroComplete,
            };

            _notCompletedStateBadges = new List<Action>
            {
                Slot1currentcompleteStatesContainer_HideComplete,
                Slot2currentcompleteStatesContainer_HideComplete,
                Slot3currentcompleteStatesContainer_HideComplete,
                Slot4currentcompleteStatesContainer_HideComplete,
            };

            // Fills the inherited ShowCompleteWithNewBadges with couter_complete. A badge left in
            // that state does not match the show_complete test in OutroSetCollectedBadge, so it
            // gets no outro.
            ShowCompleteWithNewBadges = new List<Action>
            {
                Slot1currentcompleteStatesContainer_CouterComplete,
                Slot2currentcompleteStatesContainer_CouterComplete,
                Slot3currentcompleteStatesContainer_CouterComplete,
                Slot4currentcompleteStatesContainer_CouterComplete,
            };
        }

        private void InitializeSlider()
        {
            // Each key joins the source and destination page digits, so 12 selects the page 1 to 2
            // dot animation and 21 the way back. Only neighbouring pages have entries, so a key
            // such as 13 has nothing here.
            DotsAnimations = new Dictionary<int, Action>
            {
                [12] = NavDots_1to2,
                [23] = NavDots_2to3,
                [32] = NavDots_3to2,
                [21] = NavDots_2to1
            };
        }

        private void InitializePages()
        {
            // Resting dot states for pages 1 to 3, keyed by page number.
            NavDotsStates = new Dictionary<int, Action>
            {
                [1] = NavDots_Page1,
                [2] = NavDots_Page2,
                [3] = NavDots_Page3
            };
        }

        /// <summary>
        /// The four arrow overrides turn the base class's arrow requests into up or dis events on
        /// the arrow buttons.
        /// </summary>
        protected override void ShowArrowLeftState()
        {
            ArrowLeft_Up();
        }

        protected override void ShowArrowLeftDisabledState()
        {
            ArrowLeft_Dis();
        }

        protected override void ShowArrowRightState()
        {
            ArrowRight_Up();
        }

        protected override void ShowArrowRightDisabledState()
        {
            ArrowRight_Dis();
        }

        /// <summary>
        /// setId is 0-based: setId 0 writes slot 1's itemsCounter. Values outside 0 to 3 throw from
        /// the list indexer.
        /// </summary>
        protected override void SetItemsCountInternal(int setId, string text)
        {
            ItemCounts[setId].TextRenderer.Text = text;
        }

        /// <summary>
        /// Sends collected or uncollected to the slot root node; for example, setId 3 with
        /// collected true sends collected to slot 4.
        /// </summary>
        protected override void SetGroupCollectedState(int setId, bool collected)
        {
            if (collected)
                CollectedStates[setId]();
            else
                _notCollectedState[setId]();
        }

        /// <summary>
        /// Hides the badge and new-item counter of the first groupsOnPage slots. Zero or a negative
        /// count does nothing, and anything above 4 runs past the four-entry lists and throws. Both
        /// helpers skip slots that are already hidden, so a second call sends no repeat events.
        /// </summary>
        public void HideSetIndicators(int groupsOnPage)
        {
            for(var i = 0; i < groupsOnPage; i ++)
            {
                HideSetCollectedBadge(i);
                HideNewItemsDisabledState(i);
            }
        }

        /// <summary>
        /// Defers the god states init until the intro trigger node reports mpIntroFinished, and the
        /// filter fires once. If the token has been cancelled by then, neither the init event nor
        /// the callback runs, so callers cannot count on onMpIntroFinished being called.
        /// </summary>
        public void ShowSets(Action onMpIntroFinished, CancellationToken cancellationToken)
        {
            _introTrigger.AddFilterOnce("mpIntroFinished", () =>
            {
                if (cancellationToken.IsCancellationRequested)
                    return;

                GodStates_Init();
                onMpIntroFinished();
            });
        }

        /// <summary>
        /// Plays one slot's outro and finishes when that slot signals stopAnimation or the token is
        /// cancelled. The filter is attached before the outro event goes out, so a stop signal
        /// raised by the animation cannot arrive before something is listening. The using
        /// declaration removes the cancellation callback when the method ends.
        /// </summary>
        protected override async Task SetOutroGroupStateAsync(int setId, bool collected, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource();
            using var registration = cancellationToken.Register(() =>
            {
                tcs.TrySetResult();
            });
            _slotsCurrent[setId].AddFilterOnce("stopAnimation", () =>
            {
                tcs.TrySetResult();
            });
            // Only slots after the first wait: setId 0 starts at once, and setIds 1 to 3 each wait
            // one SetDelayTime of 100. The wait is the same for every later slot, so any wider
            // stagger comes from how callers sequence these calls.
            if (setId > 0)
                await ApplySetDelayAsync(cancellationToken);

            // If cancellation cuts the delay short, ApplySetDelayAsync still returns normally and
            // these outro events are still sent. The final await then returns at once, because the
            // cancellation callback has already completed the source.
            if (collected)
                _collectedStatesOutro[setId]();
            else
                _notCollectedStateOutro[setId]();

            // The badge and counter outros run only from their visible states; see the two helpers
            // below.
            OutroSetCollectedBadge(setId);
            OutroNewItemsDisabledState(setId);
            await tcs.Task;
        }

        /// <summary>
        /// This sends show_complete, while ShowSetNotCollectedBadge sends hide_complete, the same
        /// event HideSetCollectedBadge uses.
        /// </summary>
        protected override void ShowSetCollectedState(int setId)
        {
            ShowCompleteBadge[setId]();
        }

        protected override void ShowSetNotCollectedBadge(int setId)
        {
            _notCompletedStateBadges[setId]();
        }

        /// <summary>
        /// Sends hide_complete only when the badge is not already in that state, which avoids a
        /// repeat transition.
        /// </summary>
        private void HideSetCollectedBadge(int setId)
        {
            if (!_currentCompleteStatesSlotContainer[setId].IsInState(States.HideComplete)) _notCompletedStateBadges[setId]();
        }

        /// <summary>
        /// Plays outro_complete only from show_complete; a badge that is hidden or in
        /// couter_complete is left as it is.
        /// </summary>
        private void OutroSetCollectedBadge(int setId)
        {
            if (_currentCompleteStatesSlotContainer[setId].IsInState(States.ShowComplete)) _notCompletedStateBadgesOutro[setId]();
        }

        /// <summary>
        /// Sets the numeric value on the counterNewItemsTxt renderer of the slot at index setId.
        /// </summary>
        protected override void ShowNewItemsAmount(int setId, int count)
        {
            NewCounterText[setId].TextRenderer.Number = count;
        }

        /// <summary>
        /// The enabled and disabled overrides send show_counter and hide_counter without checking
        /// state, unlike HideNewItemsDisabledState.
        /// </summary>
        protected override void ShowNewItemsEnabledState(int setId)
        {
            NewCounterEnabledStates[setId]();
        }

        protected override void ShowNewItemsDisabledState(int setId)
        {
            NewCounterDisabledStates[setId]();
        }

        /// <summary>
        /// Works like HideSetCollectedBadge for the new-items counter: hide_counter goes out only
        /// if the counter is not already in that state.
        /// </summary>
        private void HideNewItemsDisabledState(int setId)
        {
            if (!_currentCounterStatesSlotContainer[setId].IsInState(States.HideCounter)) NewCounterDisabledStates[setId]();
        }

        /// <summary>
        /// outro_counter plays only from show_counter.
        /// </summary>
        private void OutroNewItemsDisabledState(int setId)
        {
            if (_currentCounterStatesSlotContainer[setId].IsInState(States.ShowCounter)) _newCounterStatesOutro[setId]();
        }

        /// <summary>
        /// Slot n on page p gets group event 4*(p-1)+n, so page 3 sends setsGroup9 to slot 1 and
        /// setsGroup12 to slot 4. Each slot uses only four of its twelve groupsState methods.
        /// </summary>
        private void InitializeKingdomsAnimation()
        {
            _group1SetsActions = new List<Action>
            {
                Slot1currentgroupsState_SetsGroup1,
                Slot2currentgroupsState_SetsGroup2,
                Slot3currentgroupsState_SetsGroup3,
                Slot4currentgroupsState_SetsGroup4
            };

            _group2SetsActions = new List<Action>
            {
                Slot1currentgroupsState_SetsGroup5,
                Slot2currentgroupsState_SetsGroup6,
                Slot3currentgroupsState_SetsGroup7,
                Slot4currentgroupsState_SetsGroup8
            };

            _group3SetsActions = new List<Action>
            {
                Slot1currentgroupsState_SetsGroup9,
                Slot2currentgroupsState_SetsGroup10,
                Slot3currentgroupsState_SetsGroup11,
                Slot4currentgroupsState_SetsGroup12
            };

            _setsGroupAnimations = new Dictionary<int, List<Action>>
            {
                [1] = _group1SetsActions,
                [2] = _group2SetsActions,
                [3] = _group3SetsActions
            };
        }

        /// <summary>
        /// Applies the group events for the given page without calling OnPageShowed;
        /// ChangePageAnimation does both.
        /// </summary>
        public void InitPageAnimation(int currentPageId)
        {
            SetupSetsGroup(currentPageId);
        }

        /// <summary>
        /// Runs the page's four group actions in slot order. A page id other than 1, 2 or 3 throws
        /// KeyNotFoundException from the dictionary indexer.
        /// </summary>
        private void SetupSetsGroup(int currentPageId)
        {
            _setsGroupAnimations[currentPageId].ForEach(x => x());
        }

        /// <summary>
        /// Switches the slots to the next page's groups and then notifies the base class through
        /// OnPageShowed; this path plays no dot transition.
        /// </summary>
        public void ChangePageAnimation(int nextPageId)
        {
            FinishDisappearPageAnimation(nextPageId);
        }

        private void FinishDisappearPageAnimation(int nextPageId)
        {
            SetupSetsGroup(nextPageId);
            OnPageShowed();
        }

        private void OnMainPageTooltipClicked()
        {
            ProgressionTooltipClick?.Invoke();
        }

        /// <summary>
        /// When the swipe area is already in soundOn it first gets soundOff, so soundOn is never
        /// sent while that state is current.
        /// </summary>
        public void SkipPageSound()
        {
            if (_swipeArea.IsInState(States.SoundOn))
                SwipeArea_SoundOff();

            SwipeArea_SoundOn();
        }

        /// <summary>
        /// Each closure holds the node passed in, so an outro list entry keeps posting to the slot
        /// it was built for even if the field is later reassigned.
        /// </summary>
        private Action SlotOutroCollectedFactory(ControlNode slotNode)
        {
            return () => slotNode.PostStateMachineEvent(States.OutroCollected);
        }

        private Action SlotOutroUncollectedFactory(ControlNode slotNode)
        {
            return () => slotNode.PostStateMachineEvent(States.OutroUncollected);
        }

        /// <summary>
        /// Waits SetDelayTime on GameTimer, driven by FramePulse. Cancellation is swallowed, so the
        /// method returns normally either way; check the token afterwards if a cut-short wait
        /// matters.
        /// </summary>
        public async Task ApplySetDelayAsync(CancellationToken cancellationToken)
        {
            try
            {
                await GameTimer.Wait(SetDelayTime, FramePulse, cancellationToken);
            }
            catch(OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Each method from here on sends one fixed event to one node's state machine. Outside code
        /// can call them directly, and the lists and tables built in OnInitialize hold many of
        /// them.
        /// </summary>
        public void IntroFinished_Init()
        {
            _introFinished.StateMachine.SendEvent(States.Init);
        }

        public void IntroFinished_Hide()
        {
            _introFinished.StateMachine.SendEvent(States.Hide);
        }

        public void IntroTrigger_NodeOn()
        {
            _introTrigger.StateMachine.SendEvent(States.NodeOn);
        }

        public void IntroTrigger_NodeOff()
        {
            _introTrigger.StateMachine.SendEvent(States.NodeOff);
        }

        public void ContentStates_Init()
        {
            _contentStates.StateMachine.SendEvent(States.Init);
        }

        public void ContentStates_Hide()
        {
            _contentStates.StateMachine.SendEvent(States.Hide);
        }

        public void GodStates_Hide()
        {
            _godStates.StateMachine.SendEvent(States.Hide);
        }

        public void GodStates_Init()
        {
            _godStates.StateMachine.SendEvent(States.Init);
        }

        public void GodStates_Disappear()
        {
            _godStates.StateMachine.SendEvent(States.Disappear);
        }

        public void GodStates_Appear()
        {
            _godStates.StateMachine.SendEvent(States.Appear);
        }


        /// <summary>
        /// Slot 4 root node events; the uncollected and collected ones are reached through
        /// _notCollectedState and CollectedStates at index 3.
        /// </summary>
        public void Slot4current_HiddenIcon()
        {
            _slot4current.StateMachine.SendEvent(States.HiddenIcon);
        }
        public void Slot4current_Uncollected()
        {
            _slot4current.StateMachine.SendEvent(States.Uncollected);
        }
        public void Slot4current_Collected()
        {
            _slot4current.StateMachine.SendEvent(States.Collected);
        }
        public void Slot4current_OutroUncollected()
        {
            _slot4current.StateMachine.SendEvent(States.OutroUncollected);
        }
        public void Slot4current_OutroCollected()
        {
            _slot4current.StateMachine.SendEvent(States.OutroCollected);
        }


        /// <summary>
        /// Group events for slot 4's groupsState; the page tables use setsGroup4, 8 and 12 from
        /// this run.
        /// </summary>
        public void Slot4currentgroupsState_SetsGroup1()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup1);
        }
        public void Slot4currentgroupsState_SetsGroup2()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup2);
        }
        public void Slot4currentgroupsState_SetsGroup3()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup3);
        }
        public void Slot4currentgroupsState_SetsGroup4()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup4);
        }
        public void Slot4currentgroupsState_SetsGroup5()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup5);
        }
        public void Slot4currentgroupsState_SetsGroup6()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup6);
        }
        public void Slot4currentgroupsState_SetsGroup7()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup7);
        }
        public void Slot4currentgroupsState_SetsGroup8()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup8);
        }
        public void Slot4currentgroupsState_SetsGroup9()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup9);
        }
        public void Slot4currentgroupsState_SetsGroup10()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup10);
        }
        public void Slot4currentgroupsState_SetsGroup11()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup11);
        }
        public void Slot4currentgroupsState_SetsGroup12()
        {
            _slot4currentgroupsState.StateMachine.SendEvent(States.SetsGroup12);
        }


        public void Slot4currentgroupBtn_Up()
        {
            _slot4currentgroupBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Slot 4 counter and badge container events; index 3 of the counter and badge lists points
        /// here.
        /// </summary>
        public void Slot4currentcounterStatesContainer_HideCounter()
        {
            _slot4currentcounterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }
        public void Slot4currentcounterStatesContainer_ShowCounter()
        {
            _slot4currentcounterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }
        public void Slot4currentcounterStatesContainer_OutroCounter()
        {
            _slot4currentcounterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }
        public void Slot4currentcompleteStatesContainer_HideComplete()
        {
            _slot4currentcompleteStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }
        public void Slot4currentcompleteStatesContainer_ShowComplete()
        {
            _slot4currentcompleteStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }
        public void Slot4currentcompleteStatesContainer_OutroComplete()
        {
            _slot4currentcompleteStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }
        public void Slot4currentcompleteStatesContainer_CouterComplete()
        {
            _slot4currentcompleteStatesContainer.StateMachine.SendEvent(States.CouterComplete);
        }

        /// <summary>
        /// Slot 2 events have the same layout as slot 4 and sit at index 1 of every per-slot list.
        /// </summary>
        public void Slot2current_HiddenIcon()
        {
            _slot2current.StateMachine.SendEvent(States.HiddenIcon);
        }
        public void Slot2current_Uncollected()
        {
            _slot2current.StateMachine.SendEvent(States.Uncollected);
        }
        public void Slot2current_Collected()
        {
            _slot2current.StateMachine.SendEvent(States.Collected);
        }
        public void Slot2current_OutroUncollected()
        {
            _slot2current.StateMachine.SendEvent(States.OutroUncollected);
        }
        public void Slot2current_OutroCollected()
        {
            _slot2current.StateMachine.SendEvent(States.OutroCollected);
        }
        /// <summary>
        /// The page tables use setsGroup2, 6 and 10 on this node.
        /// </summary>
        public void Slot2currentgroupsState_SetsGroup1()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup1);
        }
        public void Slot2currentgroupsState_SetsGroup2()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup2);
        }
        public void Slot2currentgroupsState_SetsGroup3()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup3);
        }
        public void Slot2currentgroupsState_SetsGroup4()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup4);
        }
        public void Slot2currentgroupsState_SetsGroup5()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup5);
        }
        public void Slot2currentgroupsState_SetsGroup6()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup6);
        }
        public void Slot2currentgroupsState_SetsGroup7()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup7);
        }
        public void Slot2currentgroupsState_SetsGroup8()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup8);
        }
        public void Slot2currentgroupsState_SetsGroup9()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup9);
        }
        public void Slot2currentgroupsState_SetsGroup10()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup10);
        }
        public void Slot2currentgroupsState_SetsGroup11()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup11);
        }
        public void Slot2currentgroupsState_SetsGroup12()
        {
            _slot2currentgroupsState.StateMachine.SendEvent(States.SetsGroup12);
        }
        public void Slot2currentgroupBtn_Up()
        {
            _slot2currentgroupBtn.StateMachine.SendEvent(States.Up);
        }
        public void Slot2currentcounterStatesContainer_HideCounter()
        {
            _slot2currentcounterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }
        public void Slot2currentcounterStatesContainer_ShowCounter()
        {
            _slot2currentcounterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }
        public void Slot2currentcounterStatesContainer_OutroCounter()
        {
            _slot2currentcounterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }
        public void Slot2currentcompleteStatesContainer_HideComplete()
        {
            _slot2currentcompleteStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }
        public void Slot2currentcompleteStatesContainer_ShowComplete()
        {
            _slot2currentcompleteStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }
        public void Slot2currentcompleteStatesContainer_OutroComplete()
        {
            _slot2currentcompleteStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }
        public void Slot2currentcompleteStatesContainer_CouterComplete()
        {
            _slot2currentcompleteStatesContainer.StateMachine.SendEvent(States.CouterComplete);
        }

        /// <summary>
        /// Slot 3 events, at index 2 of every per-slot list.
        /// </summary>
        public void Slot3current_HiddenIcon()
        {
            _slot3current.StateMachine.SendEvent(States.HiddenIcon);
        }
        public void Slot3current_Uncollected()
        {
            _slot3current.StateMachine.SendEvent(States.Uncollected);
        }
        public void Slot3current_Collected()
        {
            _slot3current.StateMachine.SendEvent(States.Collected);
        }
        public void Slot3current_OutroUncollected()
        {
            _slot3current.StateMachine.SendEvent(States.OutroUncollected);
        }
        public void Slot3current_OutroCollected()
        {
            _slot3current.StateMachine.SendEvent(States.OutroCollected);
        }
        /// <summary>
        /// The page tables use setsGroup3, 7 and 11 on this node.
        /// </summary>
        public void Slot3currentgroupsState_SetsGroup1()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup1);
        }
        public void Slot3currentgroupsState_SetsGroup2()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup2);
        }
        public void Slot3currentgroupsState_SetsGroup3()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup3);
        }
        public void Slot3currentgroupsState_SetsGroup4()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup4);
        }
        public void Slot3currentgroupsState_SetsGroup5()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup5);
        }
        public void Slot3currentgroupsState_SetsGroup6()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup6);
        }
        public void Slot3currentgroupsState_SetsGroup7()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup7);
        }
        public void Slot3currentgroupsState_SetsGroup8()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup8);
        }
        public void Slot3currentgroupsState_SetsGroup9()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup9);
        }
        public void Slot3currentgroupsState_SetsGroup10()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup10);
        }
        public void Slot3currentgroupsState_SetsGroup11()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup11);
        }
        public void Slot3currentgroupsState_SetsGroup12()
        {
            _slot3currentgroupsState.StateMachine.SendEvent(States.SetsGroup12);
        }
        public void Slot3currentgroupBtn_Up()
        {
            _slot3currentgroupBtn.StateMachine.SendEvent(States.Up);
        }
        public void Slot3currentcounterStatesContainer_HideCounter()
        {
            _slot3currentcounterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }
        public void Slot3currentcounterStatesContainer_ShowCounter()
        {
            _slot3currentcounterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }
        public void Slot3currentcounterStatesContainer_OutroCounter()
        {
            _slot3currentcounterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }
        public void Slot3currentcompleteStatesContainer_HideComplete()
        {
            _slot3currentcompleteStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }
        public void Slot3currentcompleteStatesContainer_ShowComplete()
        {
            _slot3currentcompleteStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }
        public void Slot3currentcompleteStatesContainer_OutroComplete()
        {
            _slot3currentcompleteStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }
        public void Slot3currentcompleteStatesContainer_CouterComplete()
        {
            _slot3currentcompleteStatesContainer.StateMachine.SendEvent(States.CouterComplete);
        }

        /// <summary>
        /// Slot 1 events, at index 0 of every per-slot list.
        /// </summary>
        public void Slot1current_HiddenIcon()
        {
            _slot1current.StateMachine.SendEvent(States.HiddenIcon);
        }
        public void Slot1current_Uncollected()
        {
            _slot1current.StateMachine.SendEvent(States.Uncollected);
        }
        public void Slot1current_Collected()
        {
            _slot1current.StateMachine.SendEvent(States.Collected);
        }
        public void Slot1current_OutroUncollected()
        {
            _slot1current.StateMachine.SendEvent(States.OutroUncollected);
        }
        public void Slot1current_OutroCollected()
        {
            _slot1current.StateMachine.SendEvent(States.OutroCollected);
        }
        /// <summary>
        /// The page tables use setsGroup1, 5 and 9 on this node.
        /// </summary>
        public void Slot1currentgroupsState_SetsGroup1()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup1);
        }
        public void Slot1currentgroupsState_SetsGroup2()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup2);
        }
        public void Slot1currentgroupsState_SetsGroup3()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup3);
        }
        public void Slot1currentgroupsState_SetsGroup4()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup4);
        }
        public void Slot1currentgroupsState_SetsGroup5()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup5);
        }
        public void Slot1currentgroupsState_SetsGroup6()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup6);
        }
        public void Slot1currentgroupsState_SetsGroup7()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup7);
        }
        public void Slot1currentgroupsState_SetsGroup8()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup8);
        }
        public void Slot1currentgroupsState_SetsGroup9()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup9);
        }
        public void Slot1currentgroupsState_SetsGroup10()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup10);
        }
        public void Slot1currentgroupsState_SetsGroup11()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup11);
        }
        public void Slot1currentgroupsState_SetsGroup12()
        {
            _slot1currentgroupsState.StateMachine.SendEvent(States.SetsGroup12);
        }
        public void Slot1currentgroupBtn_Up()
        {
            _slot1currentgroupBtn.StateMachine.SendEvent(States.Up);
        }
        public void Slot1currentcounterStatesContainer_HideCounter()
        {
            _slot1currentcounterStatesContainer.StateMachine.SendEvent(States.HideCounter);
        }
        public void Slot1currentcounterStatesContainer_ShowCounter()
        {
            _slot1currentcounterStatesContainer.StateMachine.SendEvent(States.ShowCounter);
        }
        public void Slot1currentcounterStatesContainer_OutroCounter()
        {
            _slot1currentcounterStatesContainer.StateMachine.SendEvent(States.OutroCounter);
        }
        public void Slot1currentcompleteStatesContainer_HideComplete()
        {
            _slot1currentcompleteStatesContainer.StateMachine.SendEvent(States.HideComplete);
        }
        public void Slot1currentcompleteStatesContainer_ShowComplete()
        {
            _slot1currentcompleteStatesContainer.StateMachine.SendEvent(States.ShowComplete);
        }
        public void Slot1currentcompleteStatesContainer_OutroComplete()
        {
            _slot1currentcompleteStatesContainer.StateMachine.SendEvent(States.OutroComplete);
        }
        public void Slot1currentcompleteStatesContainer_CouterComplete()
        {
            _slot1currentcompleteStatesContainer.StateMachine.SendEvent(States.CouterComplete);
        }

        /// <summary>
        /// up and dis are the button events the arrow overrides use to show an enabled or a
        /// disabled arrow.
        /// </summary>
        public void FortuneInfoBtn_Up()
        {
            _fortuneInfoBtn.StateMachine.SendEvent(States.Up);
        }
        public void ArrowLeft_Up()
        {
            _arrow_left.StateMachine.SendEvent(States.Up);
        }
        public void ArrowLeft_Dis()
        {
            _arrow_left.StateMachine.SendEvent(States.Dis);
        }
        public void ArrowRight_Up()
        {
            _arrow_right.StateMachine.SendEvent(States.Up);
        }
        public void ArrowRight_Dis()
        {
            _arrow_right.StateMachine.SendEvent(States.Dis);
        }
        /// <summary>
        /// The pageN events are the resting states in NavDotsStates; the NtoM events are the
        /// transitions in DotsAnimations.
        /// </summary>
        public void NavDots_Page1()
        {
            _navDots.StateMachine.SendEvent(States.Page1);
        }
        public void NavDots_1to2()
        {
            _navDots.StateMachine.SendEvent(States.N1to2);
        }
        public void NavDots_2to1()
        {
            _navDots.StateMachine.SendEvent(States.N2to1);
        }
        public void NavDots_Page2()
        {
            _navDots.StateMachine.SendEvent(States.Page2);
        }
        public void NavDots_2to3()
        {
            _navDots.StateMachine.SendEvent(States.N2to3);
        }
        public void NavDots_3to2()
        {
            _navDots.StateMachine.SendEvent(States.N3to2);
        }
        public void NavDots_Page3()
        {
            _navDots.StateMachine.SendEvent(States.Page3);
        }
        /// <summary>
        /// SkipPageSound sends these two in the order soundOff then soundOn.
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
        /// Resolves every node by id, each under its parent: root-level nodes first, then content
        /// nodes under contentStates, then per-slot nodes under each slot root. Per-slot children
        /// share ids such as groupsState and itemsCounter, so only the search root tells them
        /// apart. base.InitializeComponents runs last, after all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _introFinished = _sceneObject.FindById<ControlNode>("introFinished");
            _scaleNode = _sceneObject.FindById<BoundsLayoutElementNode>("scaleNode");
            _swipeArea = _sceneObject.FindById<WidgetNode>("swipeArea");
            // bg_first and introTrigger are searched under introFinished, so that lookup has to
            // come first.
            _bg_first = _introFinished.FindById<SpriteNode>("bg_first");
            _introTrigger = _introFinished.FindById<ControlNode>("introTrigger");
            _contentStates = _scaleNode.FindById<ControlNode>("contentStates");
            _statueStates = _contentStates.FindById<RenderStatesNode>("statueStates");
            _godStates = _contentStates.FindById<ControlNode>("godStates");
            _miniGameButtonHolder = _contentStates.FindById<RenderStatesNode>("miniGameButtonHolder");
            _fortuneInfoBtn = _contentStates.FindById<ButtonNode>("fortuneInfoBtn");
            _movieClip266 = _fortuneInfoBtn.FindById<SpriteNode>("MovieClip266");
            _wheelHolder = _contentStates.FindById<RenderStatesNode>("wheelHolder");
            _arrow_left = _contentStates.FindById<ButtonNode>("arrow_left");
            _arrow_right = _contentStates.FindById<ButtonNode>("arrow_right");
            _navDots = _contentStates.FindById<ControlNode>("navDots");
            _progressHolder = _contentStates.FindById<ContainerNode>("progressHolder");
            // Slots are resolved in the order 4, 2, 3, 1; what matters is that each slot root is
            // found before its children.
            _slot4current = _godStates.FindById<ControlNode>("slot4current");
            _slot4currentgroupsState = _slot4current.FindById<ControlNode>("groupsState");
            _slot4currentitemsCounter = _slot4current.FindById<BitmapTextNode>("itemsCounter");
            _slot4currentsweep = _slot4current.FindById<ColorCorrectionNode>("sweep");
            _slot4currentuncollectedOutro = _slot4current.FindById<ContainerNode>("uncollectedOutro");
            _slot4currentgroupBtn = _slot4current.FindById<ButtonNode>("groupBtn");
            _slot4currentcounterStatesContainer = _slot4current.FindById<ControlNode>("counterStatesContainer");
            _slot4currentcompleteStatesContainer = _slot4current.FindById<ControlNode>("completeStatesContainer");
            _slot4currentcounterStatesContainercounterNewItemsTxt = _slot4currentcounterStatesContainer.FindById<BitmapTextNode>("counterNewItemsTxt");
            _slot2current = _godStates.FindById<ControlNode>("slot2current");
            _slot2currentgroupsState = _slot2current.FindById<ControlNode>("groupsState");
            _slot2currentitemsCounter = _slot2current.FindById<BitmapTextNode>("itemsCounter");
            _slot2currentsweep = _slot2current.FindById<ColorCorrectionNode>("sweep");
            _slot2currentuncollectedOutro = _slot2current.FindById<ContainerNode>("uncollectedOutro");
            _slot2currentgroupBtn = _slot2current.FindById<ButtonNode>("groupBtn");
            _slot2currentcounterStatesContainer = _slot2current.FindById<ControlNode>("counterStatesContainer");
            _slot2currentcompleteStatesContainer = _slot2current.FindById<ControlNode>("completeStatesContainer");
            _slot2currentcounterStatesContainercounterNewItemsTxt = _slot2currentcounterStatesContainer.FindById<BitmapTextNode>("counterNewItemsTxt");
            _slot3current = _godStates.FindById<ControlNode>("slot3current");
            _slot3currentgroupsState = _slot3current.FindById<ControlNode>("groupsState");
            _slot3currentitemsCounter = _slot3current.FindById<BitmapTextNode>("itemsCounter");
            _slot3currentsweep = _slot3current.FindById<ColorCorrectionNode>("sweep");
            _slot3currentuncollectedOutro = _slot3current.FindById<ContainerNode>("uncollectedOutro");
            _slot3currentgroupBtn = _slot3current.FindById<ButtonNode>("groupBtn");
            _slot3currentcounterStatesContainer = _slot3current.FindById<ControlNode>("counterStatesContainer");
            _slot3currentcompleteStatesContainer = _slot3current.FindById<ControlNode>("completeStatesContainer");
            _slot3currentcounterStatesContainercounterNewItemsTxt = _slot3currentcounterStatesContainer.FindById<BitmapTextNode>("counterNewItemsTxt");
            _slot1current = _godStates.FindById<ControlNode>("slot1current");
            _slot1currentgroupsState = _slot1current.FindById<ControlNode>("groupsState");
            _slot1currentitemsCounter = _slot1current.FindById<BitmapTextNode>("itemsCounter");
            _slot1currentsweep = _slot1current.FindById<ColorCorrectionNode>("sweep");
            _slot1currentuncollectedOutro = _slot1current.FindById<ContainerNode>("uncollectedOutro");
            _slot1currentgroupBtn = _slot1current.FindById<ButtonNode>("groupBtn");
            _slot1currentcounterStatesContainer = _slot1current.FindById<ControlNode>("counterStatesContainer");
            _slot1currentcompleteStatesContainer = _slot1current.FindById<ControlNode>("completeStatesContainer");
            _slot1currentcounterStatesContainercounterNewItemsTxt = _slot1currentcounterStatesContainer.FindById<BitmapTextNode>("counterNewItemsTxt");
            base.InitializeComponents();
        }
    }
}
