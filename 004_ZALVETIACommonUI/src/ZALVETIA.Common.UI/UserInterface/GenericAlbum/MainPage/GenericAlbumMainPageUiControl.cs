/*
 * Runs the album main page, where six slot nodes show album sets across two pages. Page 1 puts
 * sets 1–6 in the slots and page 2 puts sets 7–12. OnInitialize builds 0-based per-slot lists of
 * state-machine wrappers, and the overridden base hooks (SetGroupCollectedState,
 * ShowNewItemsEnabledState, SetOutroGroupStateAsync and others) call into those lists by setId.
 * Page changes run the group table for the page id, and outros delay each slot after the first
 * before playing its counter, badge and slot exits. Several hide and outro paths first read a
 * container's current state with IsInState and send their event only from the states named there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Album;
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.Models;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;
using State = ZALVETIA.Common.UI.UserInterface.GenericAlbum.MainPage.GenericAlbumMainPageUiControl.States;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.MainPage
{
    [DynamicSceneResource("{GenericAlbum}/AlbumMainPage/albumPage.object", AsyncStates.Async)]
    public partial class GenericAlbumMainPageUiControl : AlbumUiControlBase
    {
        /// <summary>
        /// Value passed to GameTimer.Wait with FramePulse before each slot's outro except index 0.
        /// Each call waits only once, so any staggering across slots comes from the caller awaiting
        /// the calls one after another.
        /// </summary>
        const int SetDelayTime = 100;

        /// <summary>
        /// Maps page id 1 or 2 to the six groupsState actions that assign sets to slots on that
        /// page.
        /// </summary>
        Dictionary<int, List<Action>> _setsGroupAnimations;
        List<Action> _group1SetsActions;
        List<Action> _group2SetsActions;

        /// <summary>
        /// Slot nodes that receive CollectedAnim, in the same slot order as _setsCurrent.
        /// </summary>
        IReadOnlyList<ControlNode> _collectedStatesAnim;
        /// <summary>
        /// Uncollected resting and outro actions for each slot, indexed by setId 0–5.
        /// </summary>
        IReadOnlyList<Action> _notCollectedState;
        IReadOnlyList<Action> _notCollectedStateOutro;
        IReadOnlyList<Action> _collectedStatesOutro;
        IReadOnlyList<Action> _notCompletedStateBadges;
        IReadOnlyList<Action> _notCompletedStateBadgesOutro;
        /// <summary>
        /// Outro actions for the new-items counters, sent only from ShowCounter.
        /// </summary>
        IReadOnlyList<Action> _newCounterStatesOutro;
        /// <summary>
        /// Containers read with IsInState before hide or outro events are sent to them.
        /// </summary>
        IReadOnlyList<ControlNode> _currentCompleteStatesSetContainer;
        IReadOnlyList<ControlNode> _currentCounterStatesSetContainer;
        /// <summary>
        /// Slots by 0-based index. SetOutroGroupStateAsync listens on these for stopAnimation.
        /// </summary>
        IReadOnlyList<ControlNode> _setsCurrent;

        public ContainerNode MiniGameButtonHolder => _miniGameButtonHolder;
        public ContainerNode ArchivesButtonHolder => _archiveBtnPlaceholder;
        public ContainerNode ProgressionHolder => _characterHolder;

        /// <summary>
        /// Keys 1–12. Key k maps to the holder in slot ((k−1) mod 6)+1, so key 7 gives slot 1's
        /// holder and key 12 gives slot 6's.
        /// </summary>
        public Dictionary<int, ContainerNode> SetIconHolders;
        public GenericAlbumMainPageButtonDynamicAssetsModel MainPageIconDynamicAssetsModel;
        
        /// <summary>
        /// When false, ShowSetCollectedState sends nothing and OutroSetCollectedBadge skips the
        /// badge outro.
        /// </summary>
        public bool ShowSetCompleteIndicator = true;

        public GenericAlbumMainPageUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override WidgetNode GetSwipeArea()
        {
            return _swipeArea;
        }

        /// <summary>
        /// Calls the base first, then wires the button clicks and fills every per-slot list. The
        /// hooks below index those lists, so calling them before this runs hits null references.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            InitializeGroupButtons();

            // The arrows move pages through OnNextPageClicked and OnPrevPageClicked;
            // ShowArrowLeftState and ShowArrowRightState only set their visual state.
            _arrow_right.Clicked += OnNextPageClicked;
            _arrow_left.Clicked += OnPrevPageClicked;

            InitializeSlots();
            InitializeSetsAnimation();
            InitializeSetIconHolders();
            InitializeNewCounters();
            InitializeItemsCounters();
            InitializeCompleteStates();
            InitializeMainPageIconDynamicAssetsModel();

            _infoBtn.Clicked += OnMainPageTooltipClicked;
        }

        void InitializeMainPageIconDynamicAssetsModel()
        {
            // Wraps the info button's down, up and hover holders together with the tooltip holder.
            MainPageIconDynamicAssetsModel = new GenericAlbumMainPageButtonDynamicAssetsModel(_infoBtnDownHolder,
                _infoBtnUpHolder,
                _infoBtnHoverHolder,
                _infoTooltipHolder);
        }

        void InitializeSetIconHolders()
        {
            SetIconHolders = new Dictionary<int, ContainerNode>()
            {
                {1, _set1groupsStatesetIconHolder1},
                {2, _set2groupsStatesetIconHolder2},
                {3, _set3groupsStatesetIconHolder3},
                {4, _set4groupsStatesetIconHolder4},
                {5, _set5groupsStatesetIconHolder5},
                {6, _set6groupsStatesetIconHolder6},
                {7, _set1groupsStatesetIconHolder7},
                {8, _set2groupsStatesetIconHolder8},
                {9, _set3groupsStatesetIconHolder9},
                {10, _set4groupsStatesetIconHolder10},
                {11, _set5groupsStatesetIconHolder11},
                {12, _set6groupsStatesetIconHolder12}
            };
        }

        /// <summary>
        /// Each lambda captures its own constant from 1 to 6, which is passed to
        /// OnSetOnPageClicked. These numbers start at 1, while the lists below start at 0.
        /// </summary>
        void InitializeGroupButtons()
        {
            _set1groupBtn.Clicked += () => OnSetOnPageClicked(1);
            _set2groupBtn.Clicked += () => OnSetOnPageClicked(2);
            _set3groupBtn.Clicked += () => OnSetOnPageClicked(3);
            _set4groupBtn.Clicked += () => OnSetOnPageClicked(4);
            _set5groupBtn.Clicked += () => OnSetOnPageClicked(5);
            _set6groupBtn.Clicked += () => OnSetOnPageClicked(6);
        }

        /// <summary>
        /// Four parallel lists, with index 0 for slot 1 through index 5 for slot 6: counter text,
        /// show, hide and outro actions.
        /// </summary>
        void InitializeNewCounters()
        {
            NewCounterText = new List<BitmapTextNode>()
            {
                _set1counterStatesContainercounterNewItemsTxt, _set2counterStatesContainercounterNewItemsTxt,
                _set3counterStatesContainercounterNewItemsTxt, _set4counterStatesContainercounterNewItemsTxt,
                _set5counterStatesContainercounterNewItemsTxt, _set6counterStatesContainercounterNewItemsTxt,
            };
            NewCounterEnabledStates = new List<Action>()
            {
                Set1counterStatesContainer_ShowCounter, Set2counterStatesContainer_ShowCounter,
                Set3counterStatesContainer_ShowCounter,
                Set4counterStatesContainer_ShowCounter, Set5counterStatesContainer_ShowCounter,
                Set6counterStatesContainer_ShowCounter
            };
            NewCounterDisabledStates = new List<Action>()
            {
                Set1counterStatesContainer_HideCounter, Set2counterStatesContainer_HideCounter,
                Set3counterStatesContainer_HideCounter,
                Set4counterStatesContainer_HideCounter, Set5counterStatesContainer_HideCounter,
                Set6counterStatesContainer_HideCounter
            };

            _newCounterStatesOutro = new List<Action>()
            {
                Set1counterStatesContainer_OutroCounter, Set2counterStatesContainer_OutroCounter,
                Set3counterStatesContainer_OutroCounter,
                Set4counterStatesContainer_OutroCounter, Set5counterStatesContainer_OutroCounter,
                Set6counterStatesContainer_OutroCounter
            };
        }

        void InitializeItemsCounters()
        {
            // Per-slot item-count text nodes, written through SetItemsCountInternal.
            ItemCounts = new List<BitmapTextNode>()
            {
                _set1itemsCounter, _set2itemsCounter, _set3itemsCounter, _set4itemsCounter,
                _set5itemsCounter,
                _set6itemsCounter
            };
        }

        void InitializeSlots()
        {
            // Slot nodes listened on for stopAnimation during outros.
            _setsCurrent = new List<ControlNode>()
            {
                _set1, _set2, _set3, _set4, _set5, _set6
            };
        }

        /// <summary>
        /// Every list built here has six entries in slot order 1 to 6, so a setId from 0 to 5 picks
        /// the same slot in all of them. Any other setId throws ArgumentOutOfRangeException from
        /// the list indexer.
        /// </summary>
        void InitializeCompleteStates()
        {
            CollectedStates = new List<Action>()
            {
                Set1_Collected, Set2_Collected, Set3_Collected, Set4_Collected, Set5_Collected, Set6_Collected
            };
            _collectedStatesAnim = new List<ControlNode>()
            {
                _set1, _set2, _set3, _set4, _set5, _set6
            };
            // The outro lists use closures over the slot node that post through
            // PostStateMachineEvent, rather than the SendEvent wrappers.
            _collectedStatesOutro = new List<Action>()
            {
                SlotOutroCollectedFactory(_set1), SlotOutroCollectedFactory(_set2),
                SlotOutroCollectedFactory(_set3), SlotOutroCollectedFactory(_set4),
                SlotOutroCollectedFactory(_set5), SlotOutroCollectedFactory(_set6)
            };

            _notCollectedState = new List<Action>()
            {
                Set1_Uncollected, Set2_Uncollected, Set3_Uncollected, Set4_Uncollected, Set5_Uncollected,
                Set6_Uncollected
            };
            _notCollectedStateOutro = new List<Action>()
            {
                SlotOutroUncollectedFactory(_set1), SlotOutroUncollectedFactory(_set2),
                SlotOutroUncollectedFactory(_set3), SlotOutroUncollectedFactory(_set4),
                SlotOutroUncollectedFactory(_set5), SlotOutroUncollectedFactory(_set6)
            };

            ShowCompleteBadge = new List<Action>()
            {
                Set1completeStatesContainer_ShowComplete, Set2completeStatesContainer_ShowComplete,
                Set3completeStatesContainer_ShowComplete, Set4completeStatesContainer_ShowComplete,
                Set5completeStatesContainer_ShowComplete, Set6completeStatesContainer_ShowComplete
            };

            _currentCompleteStatesSetContainer = new List<ControlNode>()
            {
                _set1completeStatesContainer, _set2completeStatesContainer, _set3completeStatesContainer,
                _set4completeStatesContainer, _set5completeStatesContainer, _set6completeStatesContainer
            };
            _currentCounterStatesSetContainer = new List<ControlNode>()
            {
                _set1counterStatesContainer, _set2counterStatesContainer, _set3counterStatesContainer,
                _set4counterStatesContainer, _set5counterStatesContainer, _set6counterStatesContainer
            };

            _notCompletedStateBadgesOutro = new List<Action>()
            {
                Set1completeStatesContainer_OutroComplete, Set2completeStatesContainer_OutroComplete, Set3completeStatesContainer_OutroComplete,
                Set4completeStatesContainer_OutroComplete, Set5completeStatesContainer_OutroComplete, Set6completeStatesContainer_OutroComplete
            };
            // Builds the hide and outro badge lists, then ShowCompleteWithNewBadges from the
            // CounterComplete wrappers.
            _notCompletedStateBadges = new List<Action>()
            {
                Set1completeStatesContainer_HideComplete, Set2completeStatesContainer_HideComplete, Set3completeStatesContainer_HideComplete,
                Set4completeStatesContainer_HideComplete, Set5completeStatesContainer_HideComplete, Set6completeStatesContainer_HideComplete
            };ShowCompleteWithNewBadges = new List<Action>()
        {
            Set1completeStatesContainer_CounterComplete, Set2completeStatesContainer_CounterComplete, Set3completeStatesContainer_CounterComplete,
            Set4completeStatesContainer_CounterComplete, Set5completeStatesContainer_CounterComplete, Set6completeStatesContainer_CounterComplete
        };

        }


        /// <summary>
        /// Page 1 sends SetsGroup1–6 and page 2 sends SetsGroup7–12, one event per slot. For
        /// example, page 2 sends SetsGroup9 to slot 3.
        /// </summary>
        void InitializeSetsAnimation()
        {
            _group1SetsActions = new List<Action>()
            {
                Set1groupsState_SetsGroup1, Set2groupsState_SetsGroup2, Set3groupsState_SetsGroup3,
                Set4groupsState_SetsGroup4, Set5groupsState_SetsGroup5, Set6groupsState_SetsGroup6
            };
            _group2SetsActions = new List<Action>()
            {
                Set1groupsState_SetsGroup7, Set2groupsState_SetsGroup8, Set3groupsState_SetsGroup9,
                Set4groupsState_SetsGroup10, Set5groupsState_SetsGroup11, Set6groupsState_SetsGroup12
            };
            _setsGroupAnimations = new Dictionary<int, List<Action>>()
            {
                {1, _group1SetsActions},
                {2, _group2SetsActions}
            };
        }

        #region Outro Arrows

        protected override void ShowArrowLeftState()
        {
            ArrowLeft_Up();
        }

        protected override void ShowArrowLeftDisabledState()
        {
        }

        protected override void ShowArrowRightState()
        {
            ArrowRight_Up();
        }

        protected override void ShowArrowRightDisabledState()
        {
        }

        #endregion

        #region Outro Sets

        /// <summary>
        /// setId is a 0-based index into ItemCounts, and the text replaces whatever was shown
        /// before.
        /// </summary>
        protected override void SetItemsCountInternal(int setId, string text)
        {
            ItemCounts[setId].TextRenderer.Text = text;
        }

        /// <summary>
        /// Posts Appear on _setStates and returns its Task, forwarding the token.
        /// </summary>
        public Task RunSetAppearAnimationAsync(CancellationToken token)
        {
            return _setStates.PostStateMachineEventAsync(State.Appear, token);
        }

        /// <summary>
        /// A collected value of true sends Collected and false sends Uncollected. For example, (2,
        /// false) sends Uncollected to _set3.
        /// </summary>
        protected override void SetGroupCollectedState(int setId, bool collected)
        {
            if (collected)
            {
                CollectedStates[setId]();
                return;
            }

            _notCollectedState[setId]();
        }

        public Task ExecuteGroupCollectedAnimAsync(int setId, CancellationToken token)
        {
            // The token goes both to the post and to WithCancellation on the returned task.
            return _collectedStatesAnim[setId].PostStateMachineEventAsync(State.CollectedAnim, token).WithCancellation(token);
        }

        /// <summary>
        /// Walks slots 0 to groupsOnPage−1. A value of 0 or less does nothing, and a value above 6
        /// throws once the index reaches 6.
        /// </summary>
        public void HideSetIndicators(int groupsOnPage)
        {
            for (int setId = 0; setId < groupsOnPage; setId++)
            {
                HideSetCollectedBadge(setId);
                HideNewItemsDisabledState(setId);
            }
        }

        /// <summary>
        /// The returned task completes only after _introTrigger's mpIntroFinished filter fires.
        /// That filter sends Appear to _setStates, awaits the optional callback, completes the task
        /// and disposes the cancellation registration. If the token is cancelled first, the task is
        /// cancelled. Both paths use TrySet calls, so the first to run decides the outcome.
        /// </summary>
        public Task ShowSetsAsync(Func<Task> onMpIntroFinished, CancellationToken cancellationToken)
        {
            TaskCompletionSource flickWandTcs = new TaskCompletionSource();
            var cancellationTokenRegister = cancellationToken.Register(() => { flickWandTcs.TrySetCanceled(); });
            _introTrigger.AddFilterOnce("mpIntroFinished", async () =>
            {
                SetStates_Appear();
                if (onMpIntroFinished != null)
                {
                    await onMpIntroFinished();
                }
                flickWandTcs.TrySetResult();
                cancellationTokenRegister.Dispose();
            });
            return flickWandTcs.Task;
        }

        /// <summary>
        /// Finishes when the slot raises stopAnimation or the token is cancelled. Cancellation
        /// completes the wait normally rather than as cancelled, and the using block releases the
        /// registration afterwards.
        /// </summary>
        protected override async Task SetOutroGroupStateAsync(int setId, bool collected,
            CancellationToken cancellationToken)
        {
            TaskCompletionSource setInterruptAnimation = new TaskCompletionSource();
            using (var cancellationTokenRegister = cancellationToken.Register(() => { setInterruptAnimation.TrySetResult(); }))
            {
                _setsCurrent[setId].AddFilterOnce("stopAnimation", () => { setInterruptAnimation.TrySetResult(); });

                // Slot index 0 starts at once; every later slot waits SetDelayTime first.
                if (setId > 0)
                {
                    await ApplySetDelayAsync(cancellationToken);
                }

                // The counter and badge outros start before the slot's own collected or
                // uncollected outro.
                OutroNewItemsDisabledState(setId);
                OutroSetCollectedBadge(setId);

                if (collected)
                {
                    _collectedStatesOutro[setId]();
                }
                else
                {
                    _notCollectedStateOutro[setId]();
                }

                // Both exit paths complete the same source, so the method does not depend on which
                // one arrives first.
                await setInterruptAnimation.Task;
            }
        }

        protected override void ShowSetCollectedState(int setId)
        {
            // When the flag is off, no badge event is sent, so the container keeps its current
            // state.
            if (ShowSetCompleteIndicator)
            {
                ShowCompleteBadge[setId]();
            }
        }

        protected override void ShowSetNotCollectedBadge(int setId)
        {
            _notCompletedStateBadges[setId]();
        }

        /// <summary>
        /// Skips the hide event when the container is already in HideComplete.
        /// </summary>
        void HideSetCollectedBadge(int setId)
        {
            if (!_currentCompleteStatesSetContainer[setId].IsInState(State.HideComplete))
            {
                _notCompletedStateBadges[setId]();
            }
        }

        /// <summary>
        /// Plays the badge outro only when the badge is showing and the indicator flag is on.
        /// </summary>
        void OutroSetCollectedBadge(int setId)
        {
            if (_currentCompleteStatesSetContainer[setId].IsInState(State.ShowComplete) && ShowSetCompleteIndicator)
            {
                _notCompletedStateBadgesOutro[setId]();
            }
        }

        protected override void ShowNewItemsAmount(int setId, int count)
        {
            // Sets Number rather than Text on the counter node.
            NewCounterText[setId].TextRenderer.Number = count;
        }

        protected override void ShowNewItemsEnabledState(int setId)
        {
            NewCounterEnabledStates[setId]();
        }

        protected override void ShowNewItemsDisabledState(int setId)
        {
            NewCounterDisabledStates[setId]();
        }

        /// <summary>
        /// Sends HideCounter only when the container is not already in HideCounter.
        /// </summary>
        void HideNewItemsDisabledState(int setId)
        {
            if (!_currentCounterStatesSetContainer[setId].IsInState(State.HideCounter))
            {
                NewCounterDisabledStates[setId]();
            }
        }

        /// <summary>
        /// Plays the counter outro only from ShowCounter.
        /// </summary>
        void OutroNewItemsDisabledState(int setId)
        {
            if (_currentCounterStatesSetContainer[setId].IsInState(State.ShowCounter))
            {
                _newCounterStatesOutro[setId]();
            }
        }

        public void InitPageAnimation(int currentPageId)
        {
            SetupSetsGroup(currentPageId);
        }

        /// <summary>
        /// Throws KeyNotFoundException for any page id other than 1 or 2.
        /// </summary>
        void SetupSetsGroup(int currentPageId)
        {
            _setsGroupAnimations[currentPageId].ForEach((x) => x());
        }

        public void ChangePageAnimation(int nextPageId)
        {
            FinishDisappearPageAnimation(nextPageId);
        }

        /// <summary>
        /// Group states are assigned before OnPageShowed runs.
        /// </summary>
        void FinishDisappearPageAnimation(int nextPageId)
        {
            SetupSetsGroup(nextPageId);
            OnPageShowed();
        }

        void OnMainPageTooltipClicked()
        {
            TooltipStates_IntroTooltip();
        }

        /// <summary>
        /// Sends SoundOff first only when the swipe area is in SoundOn, and then always sends
        /// SoundOn.
        /// </summary>
        public void SkipPageSound()
        {
            if (_swipeArea.IsInState(State.SoundOn))
            {
                SwipeArea_SoundOff();
            }

            SwipeArea_SoundOn();
        }

        Action SlotOutroCollectedFactory(ControlNode slotNode)
        {
            // Posts through PostStateMachineEvent on the captured node, so the Action needs no
            // arguments when the list is run.
            return (() => { slotNode.PostStateMachineEvent(State.OutroCollected); });
        }

        Action SlotOutroUncollectedFactory(ControlNode slotNode)
        {
            return (() => { slotNode.PostStateMachineEvent(State.OutroUncollected); });
        }

        #endregion

        public Task ApplySetDelayAsync(CancellationToken cancellationToken)
        {
            // Waits SetDelayTime on GameTimer, driven by FramePulse, and forwards the token.
            return GameTimer.Wait(SetDelayTime, FramePulse, cancellationToken);
        }

        public void SetTotalItemsCount(int cardCount, int collectedCardCount)
        {
            // Writes collected over total; for example, 10 cards with 3 collected shows "3/10".
            _itemsCounterMain.TextRenderer.Text = $"{collectedCardCount}/{cardCount}";
        }
    }
}
