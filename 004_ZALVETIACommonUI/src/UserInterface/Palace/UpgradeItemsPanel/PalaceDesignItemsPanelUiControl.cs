/*
 * Drives a palace design-items panel built from a scene resource. InitializeComponents resolves
 * named nodes down the scene tree. OnInitialize then relays button and scroll events to this
 * class's events and moves the items holder into a scroll area created in code. InsertItem and
 * RemoveItem each resize the scroll content and raise OnDisplayedContentPositionChanged. Visual
 * changes are made by sending string ids from States to each node's state machine, either at once
 * through the helper methods or as awaitable tasks. Rooftop navigation state is stored only in the
 * elevator button's state machine and is translated through RooftopNavigationStates in both
 * directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
	[SceneResource ("Palace/UiComponents/designRoundBar.object")]
	public class PalaceDesignItemsPanelUiControl : UiControl, IPalaceScrollableItemsPanelUiControl, IPalaceItemsPanelUiControl, IDisposable, IPalaceRooftopNavigatorUiControl, IDimableWalkthroughComponent
	{
		/// <summary>
		/// Event and state ids shared by all the nodes' state machines. The same string is used
		/// both to send an event and to test the active state, as in ShowItemsInProgressState.
		/// </summary>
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

		/// <summary>
		/// Backing value for MasksBalance; only its setter writes it, and it updates the on-screen
		/// text at the same time.
		/// </summary>
		private long _masksBalance;

		protected ControlNode _panel;

		protected ControlNode _itemSize;

		protected ContainerNode _panelShow;

		protected ControlNode _elevatorBtnDim;

		protected ControlNode _progressStatusMsg;

		protected ButtonNode _itemsNextBtn;

		protected ButtonNode _itemsPrevBtn;

		protected ButtonNode _closePanelBtn;

		protected LinearLayoutGroupNode _designItemsHolder;

		protected ControlNode _contentPlaceHolder;

		protected ControlNode _dim;

		protected ControlNode _logoStates;

		protected ControlNode _additionalEffectForHoryzontalBtn;

		protected ControlNode _fakeButton;

		protected ButtonNode _elevatorBtn;

		protected ControlNode _elevatorInnerStates;

		protected BitmapTextNode _rooftopCountdownField2;

		protected BitmapTextNode _rooftopCountdownField1;

		protected ControlNode _masksBalanceStates;

		protected ControlNode _maskStates;

		protected BitmapTextNode _masksAmmountTxt;

		/// <summary>
		/// Maps each navigation state to an elevator button state id. The values are distinct, so
		/// GetRooftopNavigationState can reverse the lookup. SetRooftopNavigationState ignores any
		/// enum value missing here.
		/// </summary>
		private readonly Dictionary<PalaceRooftopNavigationState, string> RooftopNavigationStates = new Dictionary<PalaceRooftopNavigationState, string>
		{
			{ PalaceRooftopNavigationState.Hidden, States.Empty },
			{ PalaceRooftopNavigationState.Closed, States.Dis },
			{ PalaceRooftopNavigationState.Completed, States.Completed },
			{ PalaceRooftopNavigationState.Active, States.Up }
		};

		/// <summary>
		/// Reflects whether the panelShow container is active; the handler wired in OnInitialize
		/// raises OnItemsActiveChanged whenever this changes.
		/// </summary>
		public bool ItemsHolderActive
		{
			get
			{
				return _panelShow.Active;
			}
		}

		public event Action OnItemsActiveChanged;

		public ButtonNode ClosePanelButton
		{
			get
			{
				return _closePanelBtn;
			}
		}

		/// <summary>
		/// This panel has no build-all button. The property returns null, and both build-all async
		/// methods complete at once without doing anything.
		/// </summary>
		public ButtonNode BuildAllButton
		{
			get
			{
				return null;
			}
		}

		public ControlNode ContentHolder
		{
			get
			{
				return _contentPlaceHolder;
			}
		}

		public ControlNode ItemsSizeTemplate
		{
			get
			{
				return _itemSize;
			}
		}

		/// <summary>
		/// True only while the panel's state machine is in the show state; it reads false once the
		/// panel leaves that state.
		/// </summary>
		public bool PanelIsOpened
		{
			get
			{
				return Monosyne.Ext.CommonNodeExtensions.IsInState(_panel, States.Show);
			}
		}

		/// <summary>
		/// Created in CreateContentScrollNode rather than found in the scene, so it stays null
		/// until OnInitialize has run.
		/// </summary>
		public ScrollAreaNode ContentScrollNode
		{
			get;
			private set;
		}

		public event Action OnScrollToNextItemClicked;

		public event Action OnScrollToPreviousItemClicked;

		/// <summary>
		/// Raised on every scroll of ContentScrollNode and again after each item insert or remove.
		/// </summary>
		public event Action OnDisplayedContentPositionChanged;

		public long MasksBalance
		{
			get
			{
				return _masksBalance;
			}
			set
			{
				_masksBalance = value;
				// Only the label changes here; the balance animation is not started, which takes
				// MasksBalanceStates_Animated or running MasksBalanceUpdateAnimation.
				_masksAmmountTxt.TextRenderer.Text = value.ToCommaSeparatedString();
			}
		}
		
		/// <summary>
		/// Returns the enter action of the balance node's animated state without running it, so
		/// callers can run or sequence it themselves.
		/// </summary>
		public AbstractIntervalAction MasksBalanceUpdateAnimation {
			get { return _masksBalanceStates.StateMachine.FindStateById(States.Animated).EnterAction; }
		}

		/// <summary>
		/// Subscriptions go straight to the elevator button's Clicked event, so adding a handler
		/// before InitializeComponents has set _elevatorBtn throws a NullReferenceException.
		/// </summary>
		public event Action NavigationClicked
		{
			add
			{
				_elevatorBtn.Clicked += value;
			}
			remove
			{
				_elevatorBtn.Clicked -= value;
			}
		}

		/// <summary>
		/// Inverts the button's Disabled flag in both directions, so true means clickable.
		/// </summary>
		public bool NavigationButtonEnabled
		{
			get
			{
				return !_elevatorBtn.Disabled;
			}
			set
			{
				_elevatorBtn.Disabled = !value;
			}
		}

		public string CountdownFirstField
		{
			set
			{
				_rooftopCountdownField1.TextRenderer.Text = value;
			}
		}

		public string CountdownSecondField
		{
			set
			{
				_rooftopCountdownField2.TextRenderer.Text = value;
			}
		}

		public PalaceDesignItemsPanelUiControl(AbstractNode rootNode)
		: base(rootNode)
		{
		}

		/// <summary>
		/// Depends on the nodes resolved in InitializeComponents. Each relayed event copies its
		/// delegate to a local first, so the null check and the call see the same delegate. Both
		/// scroll buttons start disabled and the countdown shows zero until callers update them.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			_panelShow.ActiveChanged += delegate
			{
				Action onItemsActiveChanged = this.OnItemsActiveChanged;
				if (onItemsActiveChanged != null)
				{
					onItemsActiveChanged();
				}
			};
			CreateContentScrollNode();
			SetPreviousItemEnabled(false);
			SetNextItemEnabled(false);
			CountdownFirstField = "0m";
			CountdownSecondField = "0s";
		}

		private void CreateContentScrollNode()
		{
			// The scroll area starts with an empty size; UpdateScrollNode later sets its content
			// size from the item count.
			ContentScrollNode = new ScrollAreaNode(Game, Size.Empty, 0);
			ContentScrollNode.Scroll += delegate
			{
				Action onDisplayedContentPositionChanged = this.OnDisplayedContentPositionChanged;
				if (onDisplayedContentPositionChanged != null)
				{
					onDisplayedContentPositionChanged();
				}
			};
			_itemsPrevBtn.Clicked += delegate
			{
				Action onScrollToPreviousItemClicked = this.OnScrollToPreviousItemClicked;
				if (onScrollToPreviousItemClicked != null)
				{
					onScrollToPreviousItemClicked();
				}
			};
			_itemsNextBtn.Clicked += delegate
			{
				Action onScrollToNextItemClicked = this.OnScrollToNextItemClicked;
				if (onScrollToNextItemClicked != null)
				{
					onScrollToNextItemClicked();
				}
			};
			(_designItemsHolder.Parent as ContainerNode).RemoveChild(_designItemsHolder, ComponentRemoveMode.None);
			// The items holder is taken out of its scene parent using ComponentRemoveMode.None,
			// unlike the RemoveFromScene mode RemoveItem uses. It is then placed inside the scroll
			// area, which goes under the content placeholder. The holder's bounds follow the
			// scroll content size, which is still empty at this point.
			ContentScrollNode.AddContent(_designItemsHolder);
			_designItemsHolder.BoundingRect.Width = ContentScrollNode.ContentSize.Width;
			_designItemsHolder.BoundingRect.Height = ContentScrollNode.ContentSize.Height;
			ContentHolder.AddChild(ContentScrollNode);
		}

		/// <summary>
		/// Content width is the item template width times the child count, and height is the
		/// template height. For example, a 200×150 template with 3 items gives 600×150, and no
		/// items gives a width of 0. The holder is resized to match, and listeners are told the
		/// displayed position may have changed.
		/// </summary>
		private void UpdateScrollNode()
		{
			ContentScrollNode.ContentSize = new Size(ItemsSizeTemplate.BoundingRect.Width * _designItemsHolder.Children.Count, ItemsSizeTemplate.BoundingRect.Height);
			_designItemsHolder.BoundingRect.Width = ContentScrollNode.ContentSize.Width;
			_designItemsHolder.BoundingRect.Height = ContentScrollNode.ContentSize.Height;
			Action onDisplayedContentPositionChanged = OnDisplayedContentPositionChanged;
			if (onDisplayedContentPositionChanged != null)
			{
				onDisplayedContentPositionChanged();
			}
		}

		/// <summary>
		/// Each insert relays out the scroll content, so adding many items one by one repeats the
		/// resize each time.
		/// </summary>
		public void InsertItem(LayoutElementUiControl item)
		{
			_designItemsHolder.AddLayoutElementAsChild(item);
			UpdateScrollNode();
		}

		public void RemoveItem(LayoutElementUiControl item)
		{
			// Uses RemoveFromScene, unlike the reparenting in CreateContentScrollNode; the scroll
			// width then shrinks by one template width.
			_designItemsHolder.RemoveChild(item, ComponentRemoveMode.RemoveFromScene);
			UpdateScrollNode();
		}

		/// <summary>
		/// Posts show to the panel's state machine and returns the task PostStateMachineEventAsync
		/// gives for the same token.
		/// </summary>
		public Task ShowPanelAsync(CancellationToken token)
		{
			return _panel.PostStateMachineEventAsync(States.Show, token);
		}

		/// <summary>
		/// Posts default to the status message only when it is not already in that state; otherwise
		/// it returns a completed task at once.
		/// </summary>
		public Task ShowItemsInProgressState(CancellationToken token)
		{
			if (!_progressStatusMsg.IsInState(States.Default))
			{
				return _progressStatusMsg.PostStateMachineEventAsync(States.Default, token);
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Disables both scroll buttons at once, before the message switches to done; nothing here
		/// re-enables them.
		/// </summary>
		public Task ShowItemsCompletedState(CancellationToken token)
		{
			ItemsNextBtn_Dis();
			ItemsPrevBtn_Dis();
			if (!_progressStatusMsg.IsInState(States.Done))
			{
				return _progressStatusMsg.PostStateMachineEventAsync(States.Done, token);
			}
			return Task.CompletedTask;
		}

		public Task HidePanelAsync(CancellationToken token)
		{
			return _panel.PostStateMachineEventAsync(States.Hide, token);
		}

		public Task ShowBuildAllButtonAsync(CancellationToken token)
		{
			return Task.CompletedTask;
		}

		public Task HideBuildAllButtonAsync(CancellationToken token)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Blocking sends off to the fake button node, and UnblockPanel returns it to default; no
		/// other node is touched.
		/// </summary>
		public void BlockPanel()
		{
			FakeButton_Off();
		}

		public void UnblockPanel()
		{
			FakeButton_Default();
		}

		/// <summary>
		/// Glows the first min(itemsCount, child count) children. For itemsCount 5 with 3 children,
		/// all 3 glow; zero or negative counts do nothing. Children that are not
		/// PalacePanelItemUiControl are skipped but still count toward the limit.
		/// </summary>
		public void SetItemGlow(int itemsCount)
		{
			for (int i = 0; i < Math.Min(itemsCount, _designItemsHolder.Children.Count); i++)
			{
				PalacePanelItemUiControl palaceItem = _designItemsHolder.Children[i] as PalacePanelItemUiControl;
				if (palaceItem != null)
				{
					palaceItem.Glow();
				}
			}
		}

		/// <summary>
		/// Same bound and skipping rule as SetItemGlow, calling Explode instead of Glow.
		/// </summary>
		public void SetItemExplosion(int itemsCount)
		{
			for (int i = 0; i < Math.Min(itemsCount, _designItemsHolder.Children.Count); i++)
			{
				PalacePanelItemUiControl palaceItem = _designItemsHolder.Children[i] as PalacePanelItemUiControl;
				if (palaceItem != null)
				{
					palaceItem.Explode();
				}
			}
		}		

		/// <summary>
		/// Only turns the extra effect on; turning it back off takes
		/// AdditionalEffectForHoryzontalBtn_Off.
		/// </summary>
		public void PlayAdditionalEffectOnItemsScoll ()
		{
			AdditionalEffectForHoryzontalBtn_On();
		}

		/// <summary>
		/// Dimming posts on and undimming posts off to the dim node; each returns the posting task.
		/// </summary>
		public Task DimUiComponentAsync(CancellationToken token)
		{
			return _dim.PostStateMachineEventAsync(States.On, token);
		}

		public Task UndimUiComponentAsync(CancellationToken token)
		{
			return _dim.PostStateMachineEventAsync(States.Off, token);
		}

		public void HighlightComponent()
		{
		}

		public void UnhighlightComponent()
		{
		}

		/// <summary>
		/// Maps the flag to the previous button's up or dis state instead of setting a Disabled
		/// property, as NavigationButtonEnabled does for the elevator button.
		/// </summary>
		public void SetPreviousItemEnabled(bool enabled)
		{
			if (enabled)
			{
				ItemsPrevBtn_Up();
			}
			else
			{
				ItemsPrevBtn_Dis();
			}
		}

		public void SetNextItemEnabled(bool enabled)
		{
			if (enabled)
			{
				ItemsNextBtn_Up();
			}
			else
			{
				ItemsNextBtn_Dis();
			}
		}

		/// <summary>
		/// Sends the mapped id at once; an enum value absent from RooftopNavigationStates leaves
		/// the button unchanged.
		/// </summary>
		public void SetRooftopNavigationState(PalaceRooftopNavigationState state)
		{
			if (RooftopNavigationStates.ContainsKey(state))
			{
				this._elevatorBtn.StateMachine.SendEvent(RooftopNavigationStates[state]);
			}
		}

		/// <summary>
		/// Reverse lookup by the button's active state id. If no mapping matches, FirstOrDefault
		/// yields a default pair, so the result is the enum's zero value rather than an error.
		/// </summary>
		public PalaceRooftopNavigationState GetRooftopNavigationState()
		{
			var currentState = _elevatorBtn.GetActiveStateId();
			return RooftopNavigationStates.FirstOrDefault(x => x.Value == currentState).Key;
		}

		/// <summary>
		/// Plays outro only when the inner states are in intro or transitionDown; any other state
		/// returns a completed task. The posted task is wrapped again with WithCancellation using
		/// the same token.
		/// </summary>
		public Task TryHideRooftopNavigationAsync(CancellationToken token)
		{
			if (_elevatorInnerStates.GetActiveStateId() == States.Intro || _elevatorInnerStates.GetActiveStateId() == States.TransitionDown)
			{
				Task operationTask = _elevatorInnerStates.PostStateMachineEventAsync(States.Outro, token);
				return operationTask.WithCancellation(token);
			}
			return Task.CompletedTask;
		}

#region State Machine Events (Imported)

		/// <summary>
		/// Each helper below sends one event at once through StateMachine.SendEvent and returns
		/// nothing, unlike the async methods above, which return a task from
		/// PostStateMachineEventAsync.
		/// </summary>
		public void Panel_Default ()
		{
			_panel.StateMachine.SendEvent (States.Default);
		}

		public void Panel_Show ()
		{
			_panel.StateMachine.SendEvent (States.Show);
		}

		public void Panel_Hide ()
		{
			_panel.StateMachine.SendEvent (States.Hide);
		}

		public void ElevatorBtnDim_Default ()
		{
			_elevatorBtnDim.StateMachine.SendEvent (States.Default);
		}

		public void ElevatorBtnDim_On ()
		{
			_elevatorBtnDim.StateMachine.SendEvent (States.On);
		}

		public void ElevatorBtnDim_Off ()
		{
			_elevatorBtnDim.StateMachine.SendEvent (States.Off);
		}

		public void ElevatorBtnDim_Dimmed ()
		{
			_elevatorBtnDim.StateMachine.SendEvent (States.Dimmed);
		}

		/// <summary>
		/// These use the same ids as the RooftopNavigationStates values, so calling them directly
		/// bypasses the enum mapping.
		/// </summary>
		public void ElevatorBtn_Empty ()
		{
			_elevatorBtn.StateMachine.SendEvent (States.Empty);
		}

		public void ElevatorBtn_Up ()
		{
			_elevatorBtn.StateMachine.SendEvent (States.Up);
		}

		public void ElevatorBtn_Dis ()
		{
			_elevatorBtn.StateMachine.SendEvent (States.Dis);
		}

		public void ElevatorBtn_Completed ()
		{
			_elevatorBtn.StateMachine.SendEvent (States.Completed);
		}

		public void ElevatorInnerStates_Intro ()
		{
			_elevatorInnerStates.StateMachine.SendEvent (States.Intro);
		}

		public void ElevatorInnerStates_Outro ()
		{
			_elevatorInnerStates.StateMachine.SendEvent (States.Outro);
		}

		public void ElevatorInnerStates_TransitionUp ()
		{
			_elevatorInnerStates.StateMachine.SendEvent (States.TransitionUp);
		}

		public void ElevatorInnerStates_TransitionDown ()
		{
			_elevatorInnerStates.StateMachine.SendEvent (States.TransitionDown);
		}

		public void MasksBalanceStates_Up ()
		{
			_masksBalanceStates.StateMachine.SendEvent (States.Up);
		}

		/// <summary>
		/// Sending animated enters the state whose enter action MasksBalanceUpdateAnimation
		/// exposes.
		/// </summary>
		public void MasksBalanceStates_Animated ()
		{
			_masksBalanceStates.StateMachine.SendEvent (States.Animated);
		}

		public void MasksBalanceStates_Dis ()
		{
			_masksBalanceStates.StateMachine.SendEvent (States.Dis);
		}

		public void MasksBalanceStates_Completed ()
		{
			_masksBalanceStates.StateMachine.SendEvent (States.Completed);
		}

		public void MaskStates_HideMask ()
		{
			_maskStates.StateMachine.SendEvent (States.HideMask);
		}

		public void MaskStates_ShowMask ()
		{
			_maskStates.StateMachine.SendEvent (States.ShowMask);
		}

		public void ProgressStatusMsg_Default ()
		{
			_progressStatusMsg.StateMachine.SendEvent (States.Default);
		}

		public void ProgressStatusMsg_Done ()
		{
			_progressStatusMsg.StateMachine.SendEvent (States.Done);
		}

		/// <summary>
		/// These send the same up and dis events used by SetNextItemEnabled, SetPreviousItemEnabled
		/// and ShowItemsCompletedState.
		/// </summary>
		public void ItemsNextBtn_Up ()
		{
			_itemsNextBtn.StateMachine.SendEvent (States.Up);
		}

		public void ItemsNextBtn_Dis ()
		{
			_itemsNextBtn.StateMachine.SendEvent (States.Dis);
		}

		public void ItemsPrevBtn_Up ()
		{
			_itemsPrevBtn.StateMachine.SendEvent (States.Up);
		}

		public void ItemsPrevBtn_Dis ()
		{
			_itemsPrevBtn.StateMachine.SendEvent (States.Dis);
		}

		public void ClosePanelBtn_Up ()
		{
			_closePanelBtn.StateMachine.SendEvent (States.Up);
		}

		public void Dim_Default ()
		{
			_dim.StateMachine.SendEvent (States.Default);
		}

		public void Dim_On ()
		{
			_dim.StateMachine.SendEvent (States.On);
		}

		public void Dim_Off ()
		{
			_dim.StateMachine.SendEvent (States.Off);
		}

		public void Dim_Dimmed ()
		{
			_dim.StateMachine.SendEvent (States.Dimmed);
		}

		public void LogoStates_Default ()
		{
			_logoStates.StateMachine.SendEvent (States.Default);
		}

		public void LogoStates_On ()
		{
			_logoStates.StateMachine.SendEvent (States.On);
		}

		public void LogoStates_Off ()
		{
			_logoStates.StateMachine.SendEvent (States.Off);
		}

		public void LogoStates_Dimmed ()
		{
			_logoStates.StateMachine.SendEvent (States.Dimmed);
		}

		public void AdditionalEffectForHoryzontalBtn_Off ()
		{
			_additionalEffectForHoryzontalBtn.StateMachine.SendEvent (States.Off);
		}

		public void AdditionalEffectForHoryzontalBtn_On ()
		{
			_additionalEffectForHoryzontalBtn.StateMachine.SendEvent (States.On);
		}

		public void FakeButton_Default ()
		{
			_fakeButton.StateMachine.SendEvent (States.Default);
		}

		public void FakeButton_Off ()
		{
			_fakeButton.StateMachine.SendEvent (States.Off);
		}


		#endregion

		/// <summary>
		/// Resolves nodes top-down: each lookup searches inside a node found earlier, so a node is
		/// searched only after its parent is set, and the order matters. The elevator, countdown
		/// and mask nodes sit under elevatorBtnDim, while itemSize is found at the scene root,
		/// outside panel. The base initialization runs last, after every field is assigned.
		/// </summary>
		protected override void InitializeComponents ()
		{
			_panel = _sceneObject.FindById<ControlNode>("panel");

			_itemSize = _sceneObject.FindById<ControlNode>("itemSize");

			_panelShow = _panel.FindById<ContainerNode>("panelShow");

			_elevatorBtnDim = _panelShow.FindById<ControlNode>("elevatorBtnDim");

			_progressStatusMsg = _panelShow.FindById<ControlNode>("progressStatusMsg");

			_itemsNextBtn = _panelShow.FindById<ButtonNode>("itemsNextBtn");

			_itemsPrevBtn = _panelShow.FindById<ButtonNode>("itemsPrevBtn");

			_closePanelBtn = _panelShow.FindById<ButtonNode>("closePanelBtn");

			_designItemsHolder = _panelShow.FindById<LinearLayoutGroupNode>("designItemsHolder");

			_contentPlaceHolder = _panelShow.FindById<ControlNode>("contentPlaceHolder");

			_dim = _panelShow.FindById<ControlNode>("dim");

			_logoStates = _panelShow.FindById<ControlNode>("logoStates");

			_additionalEffectForHoryzontalBtn = _panelShow.FindById<ControlNode>("additionalEffectForHoryzontalBtn");

			_fakeButton = _panelShow.FindById<ControlNode>("fakeButton");

			_elevatorBtn = _elevatorBtnDim.FindById<ButtonNode>("elevatorBtn");

			_elevatorInnerStates = _elevatorBtn.FindById<ControlNode>("elevatorInnerStates");

			_rooftopCountdownField2 = _elevatorInnerStates.FindById<BitmapTextNode>("rooftopCountdownField2");

			_rooftopCountdownField1 = _elevatorInnerStates.FindById<BitmapTextNode>("rooftopCountdownField1");

			_masksBalanceStates = _elevatorInnerStates.FindById<ControlNode>("masksBalanceStates");

			_maskStates = _masksBalanceStates.FindById<ControlNode>("maskStates");

			_masksAmmountTxt = _masksBalanceStates.FindById<BitmapTextNode>("masksAmmountTxt");

			base.InitializeComponents();
		}
	}
}
