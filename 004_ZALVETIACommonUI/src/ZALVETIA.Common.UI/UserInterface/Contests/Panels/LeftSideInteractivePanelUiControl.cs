/*
 * Drives a left-side panel loaded from a scene resource: InitializeComponents resolves the node
 * tree by id, each lookup scoped to a parent found before it, and the other members work through
 * those fields. Feature content is swapped into a shared panels holder, with an optional appear
 * animation in a separate holder, and the feature shown is recorded in DisplayedFeature. A
 * progress bar animates the widget sidebar open and shut in tenth steps, and the widget count is
 * kept between the expand and collapse calls. Show, hide, blackout and notification changes are
 * sent as named events to the nodes' state machines, some guarded by the node's current state.
 */
using System;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Contests.MachineLeftSideInteractivePanel;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.FeatureChecker;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
    [DynamicSceneResource("SlotPanels/LeftSideInteractivePanel/LeftSideInteractivePanel{Landscape}.object", AsyncStates.Forbidden)]
	public class LeftSideInteractivePanelUiControl : UiControl
    {
		#region Nested classes

	    /// <summary>
	    /// State names checked with IsInState by the Try... show/hide methods and by
	    /// BlackoutStatesHideBlackout; the event-sending methods further down use the same strings
	    /// as literals.
	    /// </summary>
	    public static class States
	    {
		    public const string Hide = "hide";
		    public const string Show = "show";
		    public const string Collapsed = "collapsed";
		    public const string Expanded = "expanded";
		    public const string Up = "up";
		    public const string Intro = "intro";
		    public const string Static = "static";
		    public const string Outro = "outro";
		    public const string HideFx = "hideFx";
		    public const string ShowFx = "showFx";
		    public const string ShowFromTheLeft = "ShowFromTheLeft";
		    public const string HideToTheLeft = "HideToTheLeft";
            public const string Default = "default";
            public const string AppearanceBlackout = "appearanceBlackout";
            public const string HideBlackout = "hideBlackout";
	    }

	    #endregion

	    private LeftSidePanelFeaturesSwitchButton _featureSwitchButton;
	    private LeftSidePanelFeaturesSwitchButtonWithGroupsUiControl _featureSwitchButtonWithGroups;
	    /// <summary>
	    /// Widget count used by the last ExpandWidgetsAsync, capped at 3.5; CollapseWidgetsAsync
	    /// reads it to know where to start, so collapsing before any expand starts and ends at 0.
	    /// </summary>
	    private float _numberOfWidgetsShown;

	    protected LinearLayoutGroupNode _itemAppearHolder;
        protected ControlNode _teaserPlaceholder;
        protected BoundsLayoutElementNode _scale;
        protected LinearLayoutGroupNode _shiftWidgets;
        protected BoundsLayoutElementNode _alignment;
        protected LinearLayoutGroupNode _shiftPanels;
        protected ControlNode _flyingPlaceholder;
        protected ControlNode _sWcontainerStates;
        protected LinearLayoutGroupNode _petToasterHolder;
        protected ControlNode _widgetHolder;
        protected ControlNode _leftSideInteractivePanel;
        protected ProgressBarNode _progressSidebar;
        protected ControlNode _heroHolder;
        protected ControlNode _machineFeaturesPlaceholder;
        protected ControlNode _superWinSlotIndicatorHolder;
        protected ContainerNode _switchPanelView;
        protected ControlNode _leftSideInteractivePanelLeftSideInteractivePanel;
        protected ControlNode _blackoutStates;
        protected ControlNode _restartQuestPopupHolder;
        protected LinearLayoutGroupNode _widgetContainer;
        protected ControlNode _buttonSidebarStates;
        protected ControlNode _notificationBooble;
        protected ControlNode _flyingItemStates;
        protected LinearLayoutGroupNode _buttonsHolder;
        protected LinearLayoutGroupNode _buttonsHolderWithGroups;
        protected ContainerNode _panelsHolder;
        protected ButtonNode _collapsedButton;
        protected ButtonNode _expandedButton;
        protected BitmapTextNode _notifAmount;

        public ControlNode TeaserPlaceholder => _teaserPlaceholder;
        public ControlNode SuperWinSlotIndicatorHolder => _superWinSlotIndicatorHolder;
        public ControlNode MachineFeaturesPlaceholder => _machineFeaturesPlaceholder;
        public LinearLayoutGroupNode WidgetContainer => _widgetContainer;
        public LinearLayoutGroupNode PetToasterHolder => _petToasterHolder;
        public ContainerNode FlyingItemContainer => _flyingPlaceholder;
        public ContainerNode CharacterHolder => _heroHolder;
        public ContainerNode RestartQuestPopup => _restartQuestPopupHolder;

        /// <summary>
        /// Subscriptions go straight to the collapsed button's Clicked event, so adding a handler
        /// needs _collapsedButton to be set, which happens in InitializeComponents; the
        /// expanded-button event below has the same requirement.
        /// </summary>
        public event Action CollapsedButtonClicked
        {
            add => _collapsedButton.Clicked += value;
            remove => _collapsedButton.Clicked -= value;
	    }

        public event Action ExpandedButtonClicked
        {
            add => _expandedButton.Clicked += value;
            remove => _expandedButton.Clicked -= value;
        }

        public BoundsLayoutElementNode Scale => _scale;
	    /// <summary>
	    /// Set only by the ShowGame overloads, after the old content is cleared and the new one
	    /// attached; HideCurrentGame and ShowGameOverlay leave it as it was.
	    /// </summary>
	    public Slots.Common.FeatureChecker.FeatureType DisplayedFeature = FeatureType.None;

	    public LeftSideInteractivePanelUiControl(AbstractNode rootNode) : base(rootNode)
	    {
	    }

		protected override void OnInitialize()
		{
			// The plain switch-button holder starts hidden until MakeButtonHolderVisible is
			// called; the grouped holder keeps whatever visibility the scene gives it.
			_buttonsHolder.Visible = false;

		}

		// =========================== Left side interactive panel Buttons methods ==================

		/// <summary>
		/// Adds a browseFeaturesPanel to the left panel.<br />
		/// Parent node ID:  'SwitchPanelView'
		/// </summary>
		public void SetFeatureSwitchButton(LeftSidePanelFeaturesSwitchButton btn)
		{
			// The button is kept so the Enable/Disable methods can reach it; calling them before
			// this method runs dereferences a null field.
			_buttonsHolder.AddLayoutElementAsChild(btn);
			_featureSwitchButton = btn;
		}

		public void SetFeatureSwitchButtonWithGroups(LeftSidePanelFeaturesSwitchButtonWithGroupsUiControl btn)
		{
			// Show, hide, page-count, current-page and enable/disable calls for the grouped button
			// all use this reference, so this must run first.
			_buttonsHolderWithGroups.AddLayoutElementAsChild(btn);
			_featureSwitchButtonWithGroups = btn;
		}

		public void MakeButtonHolderVisible()
		{
			_buttonsHolder.Visible = true;
		}

		public void MakeButtonHolderHidden()
		{
			_buttonsHolder.Visible = false;
		}

		public Task ShowSwitchButtonWithGroupsAsync()
		{
			return _featureSwitchButtonWithGroups.ShowAsync();
		}

		public Task HideSwitchButtonWithGroupsAsync()
		{
			return _featureSwitchButtonWithGroups.HideAsync();
		}

		public void ShowContestsPanelWithoutButton(ContainerNode contestsContainerNode)
		{
			// Unlike ShowGame, existing children of the panels holder are kept, and
			// DisplayedFeature is not changed.
			_panelsHolder.AddChild(contestsContainerNode);
		}

		public void DisableFeatureSwitchButton()
		{
			_featureSwitchButton.Disabled = true;
		}

		public void EnableFeatureSwitchButton()
		{
			_featureSwitchButton.Disabled = false;
		}

		public void DisableFeatureSwitchButtonWithGroups()
		{
			_featureSwitchButtonWithGroups.Disabled = true;
		}

		public void EnableFeatureSwitchButtonWithGroups()
		{
			_featureSwitchButtonWithGroups.Disabled = false;
		}

		public void SetShift(bool isLandscapeOrientation, bool isCutoutMoreThanZero)
		{
			// Only landscape changes anything; in portrait both layout groups keep their last
			// Ignore setting. In landscape with a cutout (true) both groups take part in layout,
			// and without one (false) both are ignored.
			if (isLandscapeOrientation)
			{
				_shiftWidgets.LinearLayoutGroup.Ignore = _shiftPanels.LinearLayoutGroup.Ignore = !isCutoutMoreThanZero;
			}
		}

		public Task SetSwitchGroupsCountAsync(int count)
		{
			return _featureSwitchButtonWithGroups.SetPagesCount(count);
		}

		public Task SetCurrentSwitchGroupAsync(int pageNumber)
		{
			return _featureSwitchButtonWithGroups.SetCurrPage(pageNumber);
		}
		/// <summary>
		/// Shows specified feature game and adds a featureAppearAnimation to the left panel animation container.
		/// </summary>
		/// <param name="gameUiControl">Feature game container node.</param>
		/// <param name="featureToShow">Enum element of the game.</param>
		public void ShowGame(ContainerNode gameUiControl, FeatureType featureToShow)
		{
			// The holders are cleared first, so only one game stays in the panel; the feature is
			// recorded after the new content is attached.
			HideCurrentGame();
			ShowNewGame(gameUiControl);
			DisplayedFeature = featureToShow;
		}

		/// <summary>
		/// Shows specified feature game and adds a featureAppearAnimation to the left panel animation container.
		/// </summary>
		/// <param name="gameUiControl">Feature game container node.</param>
		/// <param name="featureToShow">Enum element of the game.</param>
		/// <param name="animationUiControl">animation played when feature is opened.</param>
		public void ShowGame(ContainerNode gameUiControl, FeatureType featureToShow, LayoutElementUiControl animationUiControl)
		{
			HideCurrentGame();
			// Same order as the overload above, plus the animation control is added to the
			// item-appear holder, which HideCurrentGame also clears.
			ShowNewGame(gameUiControl, animationUiControl);
			DisplayedFeature = featureToShow;
		}

		/// <summary>
		/// Removes all node lists from the left panel window.
		/// </summary>
		public void HideCurrentGame()
		{
			// Clears everything the Show... methods attached, including overlays and the contests
			// panel, but leaves DisplayedFeature unchanged.
			_panelsHolder.RemoveAllChildren();
			_itemAppearHolder.RemoveAllChildren();
		}

		private void ShowNewGame(ContainerNode gameUiControl, LayoutElementUiControl animationUiControl)
		{
			_panelsHolder.AddChild(gameUiControl);
			_itemAppearHolder.AddLayoutElementAsChild(animationUiControl);
		}

		private void ShowNewGame(ContainerNode gameUiControl)
		{
			_panelsHolder.AddChild(gameUiControl);
		}

		public void ShowGameOverlay(ContainerNode gameUiControl, bool alignOnTop)
		{
			_panelsHolder.AddChild(gameUiControl);
			// Content is added on top of what is already shown. The vertical alignment set here
			// stays in force for later content, since no other method resets it.
			_alignment.LayoutElement.VAlignment = alignOnTop ? VAlignment.Top : VAlignment.Bottom;
		}

		// ================= Progress Sidebar methods =================
		/// <summary>
		/// Hides whole left side interactive panel window.
		/// </summary>
		public void HidePanel()
        {
            // Sends the hide event whatever the panel's state, unlike TryHideToTheLeftAsync.
            LeftSideInteractivePanel_Hide();
        }

		/// <summary>
		/// Shows whole left side interactive panel window if it is hidden.
		/// </summary>
		public void ShowPanel()
		{
			LeftSideInteractivePanel_Show();
		}

		public void ShowSidebarWidget()
		{
			SWcontainerStates_Show();
		}

		public void HideSidebarWidget()
		{
			SWcontainerStates_Hide();
		}

		public Task TryHideToTheLeftAsync(CancellationToken token = default(CancellationToken))
		{
			// The hide event is posted only from the show or ShowFromTheLeft states; from any
			// other state a completed task is returned, so repeated calls do nothing. The token
			// goes both to the post and to WithCancellation.
			if (_leftSideInteractivePanel.IsInState(States.Show) || 
				_leftSideInteractivePanel.IsInState(States.ShowFromTheLeft))
			{
				return _leftSideInteractivePanel.PostStateMachineEventAsync(States.HideToTheLeft, token).WithCancellation(token);
			}

			return Task.CompletedTask;
		}

		public Task TryShowFromTheLeftAsync(CancellationToken token = default(CancellationToken))
		{
			// Mirror of TryHideToTheLeftAsync: posts ShowFromTheLeft only when the panel is in
			// hide or HideToTheLeft, else returns a completed task.
			if (_leftSideInteractivePanel.IsInState(States.Hide) || 
				_leftSideInteractivePanel.IsInState(States.HideToTheLeft))
			{
				return _leftSideInteractivePanel.PostStateMachineEventAsync(States.ShowFromTheLeft, token).WithCancellation(token);
			}

			return Task.CompletedTask;
		}

		public void SetHorizontalMode()
		{
			// Puts the sidebar progress at 1, the top value the expand loop can reach, and hides
			// both toggle buttons; _numberOfWidgetsShown is not updated.
			SetAllWidgetsVisible();
			HideCollapsedButton();
			HideExpandedButton();
		}

		public void HideCollapsedAndExpandedButtons()
		{
			HideCollapsedButton();
			HideExpandedButton();
		}

		private void SetAllWidgetsVisible()
		{
			_progressSidebar.Numeric.SetValues(0, 1, 1);
		}

	    private void HideCollapsedButton()
	    {
		    // Hidden and Visible are always set together here and in the other three show/hide
		    // button helpers; change them as a pair.
		    _collapsedButton.Hidden = true;
			_collapsedButton.Visible = false;
	    }

	    private void HideExpandedButton()
	    {
		    _expandedButton.Hidden = true;
			_expandedButton.Visible = false;
	    }

	    public async Task ExpandWidgetsAsync(int numberOfWidgets, CancellationToken token)
	    {
		    // More than 3 widgets is drawn as 3.5. The top value is count × 0.3 × 10: for 2
		    // widgets that is 6, so the loop sets 0, 0.1 … 0.6 in seven steps; for 4 or more it is
		    // 10.5, so the last step sets 1.0. With 0 the loop runs once at 0, and with a negative
		    // count not at all.
		    _numberOfWidgetsShown = numberOfWidgets > 3 ? 3.5f : numberOfWidgets;

			var maxProgressValue = (float)(_numberOfWidgetsShown * 0.3 * 10);
			for (var i = 0; i <= maxProgressValue; i++)
			{
				_progressSidebar.Numeric.SetValues(0f, i / 10f, 1f);
				// Each step waits before the next, so the fill is spread over one wait per step,
				// tied to the game's frame pulse.
				await GameTimer.Wait(10, Game.FramePulse, token);
			}

		    // After the fill, the expanded button replaces the collapsed one and the notification
		    // bubble is hidden, since SetNotificationsOnCollapsedButton with its default 0 sends
		    // the hide event.
		    HideCollapsedButton();
		    ShowExpandedButton();
			SetNotificationsOnCollapsedButton();
		}

		private void ShowCollapsedButton()
		{
		    _collapsedButton.Hidden = false;
			_collapsedButton.Visible = true;
	    }

		private void ShowExpandedButton()
		{
		    _expandedButton.Hidden = false;
			_expandedButton.Visible = true;
		}
		
		public async Task CollapseWidgetsAsync(CancellationToken token)
		{
			var maxProgressValue = (float)(_numberOfWidgetsShown * 0.3 * 10);
			// Convert.ToInt32 rounds to nearest, ties to even: 3.5 widgets gives 10.5, which
			// becomes 10, so the loop runs from 1.0 down to 0; 2 widgets gives 6, matching the
			// expand steps.
			var startingProgressValue = Convert.ToInt32(maxProgressValue);

			for (var i = startingProgressValue; i >= 0; i--)
			{
				_progressSidebar.Numeric.SetValues(0f, i / 10f, 1f);
				await GameTimer.Wait(10, Game.FramePulse, token);
			}

		    // The buttons swap back, but the notification bubble is left as it was.
		    HideExpandedButton();
		    ShowCollapsedButton();
		}

		public void SetNotificationsOnCollapsedButton(int number = 0)
		{
			// A positive number plays the bubble's intro and writes the count into it; zero or
			// less sends hide and leaves the old text in place.
			if (number > 0)
			{
				NotificationBooble_Intro();
				_notifAmount.TextRenderer.Text = number.ToString();
			}
			else
			{
				NotificationBooble_Hide();
			}
		}

		public void BlackoutStatesHideBlackout()
		{
			// hideBlackout is sent only from the appearanceBlackout state; in any other state
			// nothing is sent.
			if (_blackoutStates.IsInState(States.AppearanceBlackout))
			{
				BlackoutStates_HideBlackout();
			}
		}

		// ==================== Editor-generated UML State Machine methods ====================

		#region State Machines Methods

		public void SWcontainerStates_Hide()
		{
			// Methods in this region send the event name as a literal string to the node's state
			// machine without checking its current state.
			_sWcontainerStates.StateMachine.SendEvent("hide");
		}

		public void SWcontainerStates_Show()
		{
			_sWcontainerStates.StateMachine.SendEvent("show");
		}

		/// <summary>
		/// Sets panel mode to collapsed and shows expand button.<br />
		/// Parent node ID:  'leftSideInteractivePanel'
		/// </summary>
		public void ButtonSidebarStates_Collapsed()
		{
			_buttonSidebarStates.StateMachine.SendEvent("collapsed");
		}

		/// <summary>
		/// Sets panel mode to expanded and shows collapse button.<br />
		/// Parent node ID:  'leftSideInteractivePanel'
		/// </summary>
		public void ButtonSidebarStates_Expanded()
		{
			_buttonSidebarStates.StateMachine.SendEvent("expanded");
		}

		public void CollapsedButton_Up()
		{
			_collapsedButton.StateMachine.SendEvent("up");
		}

		public void ExpandedButton_Up()
		{
			_expandedButton.StateMachine.SendEvent("up");
		}

		public void NotificationBooble_Hide()
		{
			_notificationBooble.StateMachine.SendEvent("hide");
		}

		public void NotificationBooble_Intro()
		{
			_notificationBooble.StateMachine.SendEvent("intro");
		}

		public void NotificationBooble_Static()
		{
			_notificationBooble.StateMachine.SendEvent("static");
		}

		public void NotificationBooble_Outro()
		{
			_notificationBooble.StateMachine.SendEvent("outro");
		}

		public void FlyingItemStates_HideFx()
		{
			_flyingItemStates.StateMachine.SendEvent("hideFx");
		}

		public void FlyingItemStates_ShowFx()
		{
			_flyingItemStates.StateMachine.SendEvent("showFx");
		}

		public void LeftSideInteractivePanel_Show()
		{
			_leftSideInteractivePanel.StateMachine.SendEvent("show");
		}

		public void LeftSideInteractivePanel_Hide()
		{
			_leftSideInteractivePanel.StateMachine.SendEvent("hide");
		}

		public void LeftSideInteractivePanel_ShowFromTheLeft()
		{
			_leftSideInteractivePanel.StateMachine.SendEvent("ShowFromTheLeft");
		}

		public void LeftSideInteractivePanel_HideToTheLeft()
		{
			_leftSideInteractivePanel.StateMachine.SendEvent("HideToTheLeft");
		}

		public void LeftSideInteractivePanelLeftSideInteractivePanel_Show()
		{
			// This node is a second LeftSideInteractivePanel found beneath the outer one and is
			// the parent of the panels holder, so its show and hide events go to a different node
			// from LeftSideInteractivePanel_Show.
			_leftSideInteractivePanelLeftSideInteractivePanel.StateMachine.SendEvent("show");
		}

		public void LeftSideInteractivePanelLeftSideInteractivePanel_Hide()
		{
			_leftSideInteractivePanelLeftSideInteractivePanel.StateMachine.SendEvent("hide");
		}

		/// <summary>
		/// Returns to default state from any other one<br />
		/// Parent node ID:  'leftSideInteractivePanel'
		/// </summary>
		public void BlackoutStates_Default()
		{
			_blackoutStates.StateMachine.SendEvent("default");
		}

		/// <summary>
		/// Makes panelsHolder invisible<br />
		/// Parent node ID:  'leftSideInteractivePanel'
		/// </summary>
		public void BlackoutStates_AppearanceBlackout()
		{
			_blackoutStates.StateMachine.SendEvent("appearanceBlackout");
		}

		/// <summary>
		/// Makes panelsHolder visible<br />
		/// Parent node ID:  'leftSideInteractivePanel'
		/// </summary>
		public void BlackoutStates_HideBlackout()
		{
			_blackoutStates.StateMachine.SendEvent("hideBlackout");
		}

		#endregion

		/// <summary>
		///This method may require tweaking to match the layout of the screen resource. It initializes references to the components
		///which are created within the screen resource.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Each lookup searches below a node found earlier, so the order matters: _scale,
			// _alignment and the other roots come first, then children such as the progress bar,
			// and its own children after it.
			_itemAppearHolder = _sceneObject.FindById<LinearLayoutGroupNode>("itemAppearHolder");
            _teaserPlaceholder = _sceneObject.FindById<ControlNode>("teaserPlaceholder");
            _scale = _sceneObject.FindById<BoundsLayoutElementNode>("scale");
            _shiftWidgets = _sceneObject.FindById<LinearLayoutGroupNode>("shiftWidgets");
            _alignment = _sceneObject.FindById<BoundsLayoutElementNode>("alignment");
            _shiftPanels = _sceneObject.FindById<LinearLayoutGroupNode>("shiftPanels");
            _flyingPlaceholder = _sceneObject.FindById<ControlNode>("flyingPlaceholder");
            _sWcontainerStates = _scale.FindById<ControlNode>("SWcontainerStates");
            _petToasterHolder = _scale.FindById<LinearLayoutGroupNode>("petToasterHolder");
            _widgetHolder = _scale.FindById<ControlNode>("widgetHolder");
            _leftSideInteractivePanel = _alignment.FindById<ControlNode>("LeftSideInteractivePanel");
            _progressSidebar = _sWcontainerStates.FindById<ProgressBarNode>("progressSidebar");
            _heroHolder = _leftSideInteractivePanel.FindById<ControlNode>("heroHolder");
            _machineFeaturesPlaceholder = _leftSideInteractivePanel.FindById<ControlNode>("machineFeaturesPlaceholder");
            _superWinSlotIndicatorHolder = _leftSideInteractivePanel.FindById<ControlNode>("SuperWinSlotIndicatorHolder");
            _switchPanelView = _leftSideInteractivePanel.FindById<ContainerNode>("switchPanelView");
            // The search for the inner panel is scoped to the outer panel that shares its id.
            _leftSideInteractivePanelLeftSideInteractivePanel = _leftSideInteractivePanel.FindById<ControlNode>("LeftSideInteractivePanel");
            _blackoutStates = _leftSideInteractivePanel.FindById<ControlNode>("blackoutStates");
            _restartQuestPopupHolder = _leftSideInteractivePanel.FindById<ControlNode>("RestartQuestPopupHolder");
            _widgetContainer = _progressSidebar.FindById<LinearLayoutGroupNode>("widgetContainer");
            _buttonSidebarStates = _progressSidebar.FindById<ControlNode>("buttonSidebarStates");
            _notificationBooble = _progressSidebar.FindById<ControlNode>("notificationBooble");
            _flyingItemStates = _progressSidebar.FindById<ControlNode>("flyingItemStates");
            _buttonsHolder = _switchPanelView.FindById<LinearLayoutGroupNode>("buttonsHolder");
            _buttonsHolderWithGroups = _switchPanelView.FindById<LinearLayoutGroupNode>("buttonsHolderWithGroups");
            _panelsHolder = _leftSideInteractivePanelLeftSideInteractivePanel.FindById<ContainerNode>("panelsHolder");
            _collapsedButton = _buttonSidebarStates.FindById<ButtonNode>("collapsedButton");
            _expandedButton = _buttonSidebarStates.FindById<ButtonNode>("expandedButton");
            _notifAmount = _notificationBooble.FindById<BitmapTextNode>("notifAmount");

			// All fields are assigned before base initialization runs.
			base.InitializeComponents();
		}

    }
}
