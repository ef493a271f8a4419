/*
 * Wraps a scene object that shows a bonus-items panel and drives it through its nodes' state
 * machines. InitializeComponents looks up every node by id, and OnInitialize then wires button
 * clicks to the control's events. OnInitialize also moves the items row and the chapter avatar bar
 * into new scroll areas and sets the item buttons and countdown to their start values. Callers add
 * or remove items through InsertItem and RemoveItem, which resize the scroll content. The async
 * show, hide and dim methods post events and return the resulting task. The many small methods
 * send one fixed event each without waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    /// <summary>
    /// The control is bound to the scene file named in the attribute, and every node id looked up
    /// in InitializeComponents must exist in that file.
    /// </summary>
    [SceneResource("Palace/UiComponents/bonusRoundBar.object")]
    public class PalaceBonusItemsPanelUiControl : UiControl, IPalaceBonusPanelUiControl
    {
        /* Node Properties */
        #pragma warning disable 169
        #pragma warning disable 649
        /* States */
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Empty = "empty";
            public const string Up = "up";
            public const string Dis = "dis";
            public const string Completed = "completed";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string TransitionUp = "transitionUp";
            public const string TransitionDown = "transitionDown";
            public const string Animated = "animated";
            public const string HideMask = "hideMask";
            public const string ShowMask = "showMask";
            public const string Done = "done";
        }

        protected ControlNode _panel;
        protected ControlNode _itemSize;
        protected ContainerNode _panelShow;
        protected ControlNode _elevatorBtnDim;
        protected ControlNode _progressStatusMsg;
        protected ButtonNode _itemsNextBtn;
        protected ButtonNode _itemsPrevBtn;
        protected ButtonNode _closePanelBtn;
        protected LinearLayoutGroupNode _bonusItemsHolder;
        protected ControlNode _contentPlaceHolder;
        protected ControlNode _dim;
        protected ControlNode _chapterIconsBarDim;
        protected ControlNode _fakeButton;
        protected ControlNode _additionalEffectForBtn;
        protected ControlNode _additionalEffectForHoryzontalBtn;
        protected ButtonNode _elevatorBtn;
        protected ContainerNode _chapterIconsBarBg;
        protected LinearLayoutGroupNode _chapterAvatarsHolder;
        protected ButtonNode _chaptersNextBtn;
        protected ButtonNode _chaptersPrevBtn;
        protected WidgetNode _chapterIconBarSwipeArea;
        protected ControlNode _elevatorInnerStates;
        protected ControlNode _walkthroughFx;
        protected ControlNode _chaptersNextBtnwalktrhoughFx;
        protected ControlNode _chaptersPrevBtnwalktrhoughFx;
        protected BitmapTextNode _rooftopCountdownField2;
        protected BitmapTextNode _rooftopCountdownField1;
        protected ControlNode _masksBalanceStates;
        protected ControlNode _maskStates;
        protected BitmapTextNode _masksAmmountTxt;
        #pragma warning restore 169
        #pragma warning restore 649

        /// <summary>
        /// Reads the panelShow container's Active flag, the same flag whose ActiveChanged event
        /// raises OnItemsActiveChanged.
        /// </summary>
        public bool ItemsHolderActive => _panelShow.Active;
        public event Action OnItemsActiveChanged;

        /* User Handlers */
        public ButtonNode ClosePanelButton => _closePanelBtn;
        public ButtonNode BuildAllButton => null;
        public ControlNode ContentHolder => _contentPlaceHolder;
        public ControlNode ItemsSizeTemplate => _itemSize;
        /// <summary>
        /// True only while the panel's state machine is in the show state; any other state,
        /// including default, counts as closed.
        /// </summary>
        public bool PanelIsOpened => _panel.IsInState(States.Show);
        public WidgetNode SwipeArea => _chapterIconBarSwipeArea;
        public LinearLayoutGroupNode RouleteBar => _chapterAvatarsHolder;
        public ScrollAreaNode ContentScrollNode { get; private set; }
        public ScrollAreaNode RouleteScrollNode { get; private set; }
        public event Action OnCharacterUpClicked;
        public event Action OnCharacterDownClicked;
        public event Action OnScrollToNextItemClicked;
        public event Action OnScrollToPreviousItemClicked;
        public event Action OnDisplayedContentPositionChanged;
        /// <summary>
        /// Cached copy of the balance; the setter keeps it and the amount text in step, so read the
        /// value here rather than parsing the label.
        /// </summary>
        private long _masksBalance = 0;
        public long MasksBalance
        {
            get => _masksBalance;
            set
            {
                _masksBalance = value;
                _masksAmmountTxt.TextRenderer.Text = value.ToCommaSeparatedString();
            }
        }
        /// <summary>
        /// Looks up the animated state of the masks balance node and hands back its enter action
        /// for the caller to run; it does not send the animated event itself.
        /// </summary>
        public AbstractIntervalAction MasksBalanceUpdateAnimation => _masksBalanceStates.StateMachine.FindStateById("animated").EnterAction;

        /// <summary>
        /// Subscriptions go straight to the elevator button's Clicked event, so a handler added
        /// here is held by the button and must be removed through this event.
        /// </summary>
        public event Action NavigationClicked
        {
            add => _elevatorBtn.Clicked += value;
            remove => _elevatorBtn.Clicked -= value;
        }
        /// <summary>
        /// Inverts the button's Disabled flag, so setting true enables the button and setting false
        /// disables it.
        /// </summary>
        public bool NavigationButtonEnabled
        {
            get => !_elevatorBtn.Disabled;
            set => _elevatorBtn.Disabled = !value;
        }
        /// <summary>
        /// Both countdown fields can only be written; OnInitialize seeds them with "0m" and "0s".
        /// </summary>
        public string CountdownFirstField
        {
            set => _rooftopCountdownField1.TextRenderer.Text = value;
        }
        public string CountdownSecondField
        {
            set => _rooftopCountdownField2.TextRenderer.Text = value;
        }

        /// <summary>
        /// Maps each rooftop navigation state to the elevator button's state id; the values match
        /// States.Empty, Dis, Completed and Up. The map is used in both directions, so each value
        /// must stay unique.
        /// </summary>
        private readonly Dictionary<PalaceRooftopNavigationState, string> RooftopNavigationStates = new Dictionary<PalaceRooftopNavigationState, string>
            {
                {PalaceRooftopNavigationState.Hidden, "empty"},
                {PalaceRooftopNavigationState.Closed, "dis"},
                {PalaceRooftopNavigationState.Completed, "completed"},
                {PalaceRooftopNavigationState.Active, "up"},
            };
        public PalaceBonusItemsPanelUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The base initialize runs first, and this method then relies on the node fields that
        /// InitializeComponents fills.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The argument of ActiveChanged is dropped; listeners must read ItemsHolderActive to
            // learn the new value.
            _panelShow.ActiveChanged += _=> OnItemsActiveChanged?.Invoke();
            CreateContentScrollNode();
            CreateRouleteScrollNode();

            // The chapter next button raises OnCharacterDownClicked and the previous button raises
            // OnCharacterUpClicked, so next maps to down.
            _chaptersNextBtn.Clicked += () => OnCharacterDownClicked?.Invoke();
            _chaptersPrevBtn.Clicked += () => OnCharacterUpClicked?.Invoke();

            // Both item scroll buttons start in the dis state, before any items exist.
            SetPreviousItemEnabled(false);
            SetNextItemEnabled(false);
            CountdownFirstField = "0m";
            CountdownSecondField = "0s";
        }

        /// <summary>
        /// Builds the scroll area for the items row and hooks its scroll and the item arrow buttons
        /// to this control's events. The items holder is detached from its scene parent and becomes
        /// the scroll area's content. The holder is sized to the content size, which is empty at
        /// this point. The scroll area itself is then placed under the content placeholder.
        /// </summary>
        private void CreateContentScrollNode()
        {
            ContentScrollNode = new ScrollAreaNode(Game, Size.Empty);
            ContentScrollNode.Scroll += _ => OnDisplayedContentPositionChanged?.Invoke();
            _itemsPrevBtn.Clicked += () => OnScrollToPreviousItemClicked?.Invoke();
            _itemsNextBtn.Clicked += () => OnScrollToNextItemClicked?.Invoke();

            ((ContainerNode)_bonusItemsHolder.Parent).RemoveChild(_bonusItemsHolder);
            ContentScrollNode.AddContent(_bonusItemsHolder);
            _bonusItemsHolder.BoundingRect.Width = ContentScrollNode.ContentSize.Width;
            _bonusItemsHolder.BoundingRect.Height = ContentScrollNode.ContentSize.Height;

            ContentHolder.AddChild(ContentScrollNode);
        }

        /// <summary>
        /// Does the same for the chapter avatar bar, but puts the new scroll area back under the
        /// bar's own former parent instead of a placeholder. The scroll area starts with a zero
        /// size.
        /// </summary>
        private void CreateRouleteScrollNode()
        {
            RouleteScrollNode = new ScrollAreaNode(RouleteBar.Game, new Size(0, 0));
            var parent = (ContainerNode)RouleteBar.Parent;
            parent.RemoveChild(RouleteBar);
            RouleteScrollNode.AddContent(RouleteBar);
            RouleteBar.BoundingRect.Width = RouleteScrollNode.ContentSize.Width;
            RouleteBar.BoundingRect.Height = RouleteScrollNode.ContentSize.Height;
            parent.AddChild(RouleteScrollNode);
        }

        /// <summary>
        /// Sets the content width to one template width for each child in the items holder, and the
        /// height to the template height. For example, a 120-wide template with 5 items gives a
        /// content width of 600, and with no items the width is 0. The holder is resized to match.
        /// Listeners are then told, because the visible range may have changed even without a
        /// scroll.
        /// </summary>
        private void UpdateScrollNode()
        {
            ContentScrollNode.ContentSize = new Size(ItemsSizeTemplate.BoundingRect.Width * _bonusItemsHolder.Children.Count, ItemsSizeTemplate.BoundingRect.Height);

            _bonusItemsHolder.BoundingRect.Width = ContentScrollNode.ContentSize.Width;
            _bonusItemsHolder.BoundingRect.Height = ContentScrollNode.ContentSize.Height;

            OnDisplayedContentPositionChanged?.Invoke();
        }

        /// <summary>
        /// Each insertion resizes the scroll content right away, so callers do not need to call
        /// UpdateScrollNode themselves.
        /// </summary>
        public void InsertItem(LayoutElementUiControl item)
        {
            _bonusItemsHolder.AddLayoutElementAsChild(item);
            UpdateScrollNode();
        }

        /// <summary>
        /// Removal also resizes the content; the width then shrinks by one template width.
        /// </summary>
        public void RemoveItem(LayoutElementUiControl item)
        {
            _bonusItemsHolder.RemoveChild(item, ComponentRemoveMode.Blind);
            UpdateScrollNode();
        }


        /// <summary>
        /// Returns the task from posting the show event to the panel, and the token is passed on
        /// with it.
        /// </summary>
        public Task ShowPanelAsync(System.Threading.CancellationToken token)
        {
            return _panel.PostStateMachineEventAsync(States.Show, token);
        }

        /// <summary>
        /// If the status message is already in default, a completed task is returned instead of
        /// posting the event again.
        /// </summary>
        public Task ShowItemsInProgressState(System.Threading.CancellationToken token)
        {
            return _progressStatusMsg.IsInState(States.Default) ? Task.CompletedTask : _progressStatusMsg.PostStateMachineEventAsync(States.Default, token);
        }

        /// <summary>
        /// Disables both item scroll buttons first, then moves the status message to done unless it
        /// is already there.
        /// </summary>
        public Task ShowItemsCompletedState(System.Threading.CancellationToken token)
        {
            SetPreviousItemEnabled(false);
            SetNextItemEnabled(false);
            return _progressStatusMsg.IsInState(States.Done) ? Task.CompletedTask : _progressStatusMsg.PostStateMachineEventAsync(States.Done, token);
        }

        /// <summary>
        /// Returns the task from posting the hide event to the panel.
        /// </summary>
        public Task HidePanelAsync(System.Threading.CancellationToken token)
        {
            return _panel.PostStateMachineEventAsync(States.Hide, token);
        }

        public Task ShowBuildAllButtonAsync(System.Threading.CancellationToken token)
        {
            return Task.CompletedTask;
        }

        public Task HideBuildAllButtonAsync(System.Threading.CancellationToken token)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Blocking and unblocking only move the fake button node between its off and default
        /// states.
        /// </summary>
        public void BlockPanel()
        {
            FakeButton_Off();
        }

        public void UnblockPanel()
        {
            FakeButton_Default();
        }

        public void SetItemGlow(int itemsCount)
        {
        }

        public void SetItemExplosion(int itemsCount)
        {
        }

        /// <summary>
        /// These switch the extra effect nodes on only; the matching _Off helpers below turn them
        /// off again.
        /// </summary>
        public void PlayAdditionalEffectOnChaptersScroll()
        {
            AdditionalEffectForBtn_On();
        }

        public void PlayAdditionalEffectOnItemsScoll()
        {
            AdditionalEffectForHoryzontalBtn_On();
        }

        /// <summary>
        /// The chapter bar dim is switched on right away; only the main dim's transition is
        /// returned to await.
        /// </summary>
        public Task DimUiComponentAsync(System.Threading.CancellationToken token)
        {
            ChapterIconsBarDim_On();
            return _dim.PostStateMachineEventAsync(States.On, token);
        }

        /// <summary>
        /// Reverses DimUiComponentAsync in the same order: the chapter bar first, then the awaited
        /// main dim.
        /// </summary>
        public Task UndimUiComponentAsync(System.Threading.CancellationToken token)
        {
            ChapterIconsBarDim_Off();
            return _dim.PostStateMachineEventAsync(States.Off, token);
        }

        /// <summary>
        /// Puts the main dim into dimmed and shows the walkthrough effect. UnhighlightComponent
        /// resets only the effect, so the dim state stays as it was.
        /// </summary>
        public void HighlightComponent()
        {
            Dim_Dimmed();
            WalkthroughFx_Show();
        }

        public void UnhighlightComponent()
        {
            WalkthroughFx_Default();
        }

        /// <summary>
        /// The next and previous chapter buttons each have their own walkthrough effect node, so
        /// the two highlights work on their own.
        /// </summary>
        public void HighlightNextButton()
        {
            ChaptersNextBtnwalktrhoughFx_Show();
        }

        public void UnhighlightNextButton()
        {
            ChaptersNextBtnwalktrhoughFx_Hide();
        }

        public void HighlightPreviousButton()
        {
            ChaptersPrevBtnwalktrhoughFx_Show();
        }

        public void UnhighlightPreviousButton()
        {
            ChaptersPrevBtnwalktrhoughFx_Hide();
        }

        /// <summary>
        /// Maps the flag onto the button's up or dis state rather than the node's Disabled
        /// property.
        /// </summary>
        public void SetPreviousItemEnabled(bool enabled)
        {
            if (enabled)
                ItemsPrevBtn_Up();
            else
                ItemsPrevBtn_Dis();
        }

        public void SetNextItemEnabled(bool enabled)
        {
            if (enabled)
                ItemsNextBtn_Up();
            else
                ItemsNextBtn_Dis();
        }

        /// <summary>
        /// A state missing from the map is ignored, and no event is sent for it.
        /// </summary>
        public void SetRooftopNavigationState(PalaceRooftopNavigationState state)
        {
            if (RooftopNavigationStates.ContainsKey(state))
                _elevatorBtn.StateMachine.SendEvent(RooftopNavigationStates[state]);
        }
        /// <summary>
        /// Reverse lookup on the elevator button's active state id. If that id is not one of the
        /// mapped values, FirstOrDefault yields a default pair, and the result is the enum's
        /// default value.
        /// </summary>
        public PalaceRooftopNavigationState GetRooftopNavigationState()
        {
            var currentState = _elevatorBtn.GetActiveStateId();
            return RooftopNavigationStates.FirstOrDefault(x => x.Value == currentState).Key;
        }

        /// <summary>
        /// Posts outro only when the inner states are in intro or transitionDown; in any other
        /// state the method returns a completed task and nothing changes.
        /// </summary>
        public Task TryHideRooftopNavigationAsync(System.Threading.CancellationToken token)
        {
            var state = _elevatorInnerStates.GetActiveStateId();
            if (state == States.Intro || state == States.TransitionDown)
                return _elevatorInnerStates.PostStateMachineEventAsync(States.Outro, token).WithCancellation(token);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Each helper from here on sends one fixed event with SendEvent and returns without
        /// waiting, unlike the async methods above, which post events and return a task.
        /// </summary>
        public void Panel_Default()
        {
            _panel.StateMachine.SendEvent("default");
        }

        public void Panel_Show()
        {
            _panel.StateMachine.SendEvent("show");
        }

        public void Panel_Hide()
        {
            _panel.StateMachine.SendEvent("hide");
        }

        public void ElevatorBtnDim_Default()
        {
            _elevatorBtnDim.StateMachine.SendEvent("default");
        }

        public void ElevatorBtnDim_On()
        {
            _elevatorBtnDim.StateMachine.SendEvent("on");
        }

        public void ElevatorBtnDim_Off()
        {
            _elevatorBtnDim.StateMachine.SendEvent("off");
        }

        public void ElevatorBtnDim_Dimmed()
        {
            _elevatorBtnDim.StateMachine.SendEvent("dimmed");
        }

        /// <summary>
        /// These send the same ids that SetRooftopNavigationState looks up, so either route puts
        /// the elevator button into the same state.
        /// </summary>
        public void ElevatorBtn_Empty()
        {
            _elevatorBtn.StateMachine.SendEvent("empty");
        }

        public void ElevatorBtn_Up()
        {
            _elevatorBtn.StateMachine.SendEvent("up");
        }

        public void ElevatorBtn_Dis()
        {
            _elevatorBtn.StateMachine.SendEvent("dis");
        }

        public void ElevatorBtn_Completed()
        {
            _elevatorBtn.StateMachine.SendEvent("completed");
        }

        public void ElevatorInnerStates_Intro()
        {
            _elevatorInnerStates.StateMachine.SendEvent("intro");
        }

        public void ElevatorInnerStates_Outro()
        {
            _elevatorInnerStates.StateMachine.SendEvent("outro");
        }

        public void ElevatorInnerStates_TransitionUp()
        {
            _elevatorInnerStates.StateMachine.SendEvent("transitionUp");
        }

        public void ElevatorInnerStates_TransitionDown()
        {
            _elevatorInnerStates.StateMachine.SendEvent("transitionDown");
        }

        public void MasksBalanceStates_Up()
        {
            _masksBalanceStates.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// Sends the animated event; MasksBalanceUpdateAnimation returns the enter action of the
        /// state with the same id.
        /// </summary>
        public void MasksBalanceStates_Animated()
        {
            _masksBalanceStates.StateMachine.SendEvent("animated");
        }

        public void MasksBalanceStates_Dis()
        {
            _masksBalanceStates.StateMachine.SendEvent("dis");
        }

        public void MasksBalanceStates_Completed()
        {
            _masksBalanceStates.StateMachine.SendEvent("completed");
        }

        public void MaskStates_HideMask()
        {
            _maskStates.StateMachine.SendEvent("hideMask");
        }

        public void MaskStates_ShowMask()
        {
            _maskStates.StateMachine.SendEvent("showMask");
        }

        public void ProgressStatusMsg_Default()
        {
            _progressStatusMsg.StateMachine.SendEvent("default");
        }

        public void ProgressStatusMsg_Done()
        {
            _progressStatusMsg.StateMachine.SendEvent("done");
        }

        /// <summary>
        /// SetNextItemEnabled and SetPreviousItemEnabled call these up and dis helpers.
        /// </summary>
        public void ItemsNextBtn_Up()
        {
            _itemsNextBtn.StateMachine.SendEvent("up");
        }

        public void ItemsNextBtn_Dis()
        {
            _itemsNextBtn.StateMachine.SendEvent("dis");
        }

        public void ItemsPrevBtn_Up()
        {
            _itemsPrevBtn.StateMachine.SendEvent("up");
        }

        public void ItemsPrevBtn_Dis()
        {
            _itemsPrevBtn.StateMachine.SendEvent("dis");
        }

        public void ClosePanelBtn_Up()
        {
            _closePanelBtn.StateMachine.SendEvent("up");
        }

        public void Dim_Default()
        {
            _dim.StateMachine.SendEvent("default");
        }

        public void Dim_On()
        {
            _dim.StateMachine.SendEvent("on");
        }

        public void Dim_Off()
        {
            _dim.StateMachine.SendEvent("off");
        }

        public void Dim_Dimmed()
        {
            _dim.StateMachine.SendEvent("dimmed");
        }

        public void ChapterIconsBarDim_Default()
        {
            _chapterIconsBarDim.StateMachine.SendEvent("default");
        }

        public void ChapterIconsBarDim_On()
        {
            _chapterIconsBarDim.StateMachine.SendEvent("on");
        }

        public void ChapterIconsBarDim_Off()
        {
            _chapterIconsBarDim.StateMachine.SendEvent("off");
        }

        public void ChapterIconsBarDim_Dimmed()
        {
            _chapterIconsBarDim.StateMachine.SendEvent("dimmed");
        }

        public void WalkthroughFx_Default()
        {
            _walkthroughFx.StateMachine.SendEvent("default");
        }

        public void WalkthroughFx_Show()
        {
            _walkthroughFx.StateMachine.SendEvent("show");
        }

        public void ChaptersNextBtn_Up()
        {
            _chaptersNextBtn.StateMachine.SendEvent("up");
        }

        public void ChaptersNextBtn_Dis()
        {
            _chaptersNextBtn.StateMachine.SendEvent("dis");
        }

        public void ChaptersNextBtnwalktrhoughFx_Hide()
        {
            _chaptersNextBtnwalktrhoughFx.StateMachine.SendEvent("hide");
        }

        public void ChaptersNextBtnwalktrhoughFx_Show()
        {
            _chaptersNextBtnwalktrhoughFx.StateMachine.SendEvent("show");
        }

        public void ChaptersPrevBtn_Up()
        {
            _chaptersPrevBtn.StateMachine.SendEvent("up");
        }

        public void ChaptersPrevBtn_Dis()
        {
            _chaptersPrevBtn.StateMachine.SendEvent("dis");
        }

        public void ChaptersPrevBtnwalktrhoughFx_Hide()
        {
            _chaptersPrevBtnwalktrhoughFx.StateMachine.SendEvent("hide");
        }

        public void ChaptersPrevBtnwalktrhoughFx_Show()
        {
            _chaptersPrevBtnwalktrhoughFx.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// BlockPanel and UnblockPanel call these two helpers.
        /// </summary>
        public void FakeButton_Default()
        {
            _fakeButton.StateMachine.SendEvent("default");
        }

        public void FakeButton_Off()
        {
            _fakeButton.StateMachine.SendEvent("off");
        }

        public void AdditionalEffectForBtn_Off()
        {
            _additionalEffectForBtn.StateMachine.SendEvent("off");
        }

        public void AdditionalEffectForBtn_On()
        {
            _additionalEffectForBtn.StateMachine.SendEvent("on");
        }

        public void AdditionalEffectForHoryzontalBtn_Off()
        {
            _additionalEffectForHoryzontalBtn.StateMachine.SendEvent("off");
        }

        public void AdditionalEffectForHoryzontalBtn_On()
        {
            _additionalEffectForHoryzontalBtn.StateMachine.SendEvent("on");
        }

        /// <summary>
        /// Each lookup searches under a node found earlier, for example panel, then panelShow, then
        /// elevatorBtnDim, then elevatorBtn, then elevatorInnerStates. Reordering these lines would
        /// search under a field that is still null. The base call comes last, after every field is
        /// set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _panel = _sceneObject.FindById<ControlNode>("panel");
            _itemSize = _sceneObject.FindById<ControlNode>("itemSize");
            _panelShow = _panel.FindById<ContainerNode>("panelShow");
            _elevatorBtnDim = _panelShow.FindById<ControlNode>("elevatorBtnDim");
            _progressStatusMsg = _panelShow.FindById<ControlNode>("progressStatusMsg");
            _itemsNextBtn = _panelShow.FindById<ButtonNode>("itemsNextBtn");
            _itemsPrevBtn = _panelShow.FindById<ButtonNode>("itemsPrevBtn");
            _closePanelBtn = _panelShow.FindById<ButtonNode>("closePanelBtn");
            _bonusItemsHolder = _panelShow.FindById<LinearLayoutGroupNode>("bonusItemsHolder");
            _contentPlaceHolder = _panelShow.FindById<ControlNode>("contentPlaceHolder");
            _dim = _panelShow.FindById<ControlNode>("dim");
            _chapterIconsBarDim = _panelShow.FindById<ControlNode>("chapterIconsBarDim");
            _fakeButton = _panelShow.FindById<ControlNode>("fakeButton");
            _additionalEffectForBtn = _panelShow.FindById<ControlNode>("additionalEffectForBtn");
            _additionalEffectForHoryzontalBtn = _panelShow.FindById<ControlNode>("additionalEffectForHoryzontalBtn");
            _elevatorBtn = _elevatorBtnDim.FindById<ButtonNode>("elevatorBtn");
            _chapterIconsBarBg = _chapterIconsBarDim.FindById<ContainerNode>("chapterIconsBarBg");
            _chapterAvatarsHolder = _chapterIconsBarDim.FindById<LinearLayoutGroupNode>("chapterAvatarsHolder");
            _chaptersNextBtn = _chapterIconsBarDim.FindById<ButtonNode>("chaptersNextBtn");
            _chaptersPrevBtn = _chapterIconsBarDim.FindById<ButtonNode>("chaptersPrevBtn");
            _chapterIconBarSwipeArea = _chapterIconsBarDim.FindById<WidgetNode>("chapterIconBarSwipeArea");
            _elevatorInnerStates = _elevatorBtn.FindById<ControlNode>("elevatorInnerStates");
            _walkthroughFx = _chapterIconsBarBg.FindById<ControlNode>("walkthroughFx");
            // Both chapter buttons hold a child with the same id, so each lookup is scoped to its
            // own button to get separate nodes.
            _chaptersNextBtnwalktrhoughFx = _chaptersNextBtn.FindById<ControlNode>("walktrhoughFx");
            _chaptersPrevBtnwalktrhoughFx = _chaptersPrevBtn.FindById<ControlNode>("walktrhoughFx");
            _rooftopCountdownField2 = _elevatorInnerStates.FindById<BitmapTextNode>("rooftopCountdownField2");
            _rooftopCountdownField1 = _elevatorInnerStates.FindById<BitmapTextNode>("rooftopCountdownField1");
            _masksBalanceStates = _elevatorInnerStates.FindById<ControlNode>("masksBalanceStates");
            _maskStates = _masksBalanceStates.FindById<ControlNode>("maskStates");
            _masksAmmountTxt = _masksBalanceStates.FindById<BitmapTextNode>("masksAmmountTxt");
            base.InitializeComponents();
        }
    }
}
