/*
 * Shows a scrollable gallery of time-travel-bonus event groups, with a column of group buttons
 * that stays in step with the scroll position. InitializeComponents resolves the scene nodes,
 * OnInitialize builds the scroll area and maps the buttons, and InitializePopup and Initialize
 * supply the control factory and image helper that LoadEventPanel needs, so both must run before
 * GalleryState. A group is selected by a button click or by Update as the scroll offset nears a
 * group's recorded top. ChangeButtonState then closes any enlarged event, animates the button
 * states and, for clicks, flips the cards while scrolling to that group. _groupOffset,
 * _activeGroupBtn and the two animation tasks are the state these methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.HardCodeData;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Layouts;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.API.Model.TimeTravelBonus;
using Slots.Common.Images;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Utils;
using Core;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus.Gallery
{
	[SceneResource("TimeTravelBonus/TtbGallery/scene.object")]
    public class TtbGalleryPopup : PopupV3Layout<Boolean>
	{
		/// <summary>
		/// Has one slot, so HideEventBigFormat runs one call at a time and a second caller finds
		/// CurrentBigEvent already cleared.
		/// </summary>
		private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
		
		/// <summary>
		/// Turns the groupId of each GalleryGroupDto into a group. Id 6 (Wild) gets no panel item,
		/// button or offset.
		/// </summary>
		private readonly Dictionary<Int32, TtbEventGroup> _groupTypeById = new Dictionary<Int32, TtbEventGroup>()
		{
			{1, TtbEventGroup.EarlyDays},
			{2, TtbEventGroup.VivaLasVegas},
			{3, TtbEventGroup.RisingStars},
			{4, TtbEventGroup.BrightLightsCity},
			{5, TtbEventGroup.VirtualHighlights},
			{6, TtbEventGroup.Wild},
		};
		/// <summary>
		/// Y offset of each group's top inside the scroll content, filled by LoadEventPanel. Update
		/// and RotateEventItems read it.
		/// </summary>
		private readonly Dictionary<TtbEventGroup, Int32> _groupOffset = new Dictionary<TtbEventGroup, Int32>();
		private readonly Dictionary<TtbEventGroup, ButtonNode> _galleryGroupBtns = new Dictionary<TtbEventGroup, ButtonNode>();
		private readonly Dictionary<TtbEventGroup, TtbGalleryGroupItem> _galleryGroupItems = new Dictionary<TtbEventGroup, TtbGalleryGroupItem>();

		/// <summary>
		/// Distance in pixels within which Update treats a group edge as reached. It is set to 20%
		/// of the panel height, so a 500 px panel gives 100.
		/// </summary>
		private Int32 _scrollThreshold;
		
        public Action Closed;
		
	    public Action Opened;
		
		private LoadImageHelper _loadImageHelper;
		/// <summary>
		/// While this is non-null, ShowMeBtn_Clicked ignores further taps.
		/// </summary>
		private Task _tooltipShowingtask;
		/// <summary>
		/// _animationTask and _rotateAnimationTask double as busy flags. ChangeButtonState does
		/// nothing while either is non-null and clears both when it finishes.
		/// </summary>
		private Task _animationTask;
		private Task _rotateAnimationTask;
		private ScrollAreaNode _scrollArea;
		/// <summary>
		/// The group that is currently selected and its button. Update compares against Item1.
		/// </summary>
		private Tuple<TtbEventGroup, ButtonNode> _activeGroupBtn;
		private ActionLauncher _actionLauncher;

		private IUiControlFactory _uiControlFactory;

		protected ControlNode _sceneStates;
		protected ContainerNode _galleryGroupsHolders;
		protected ContainerNode _holder;
		protected ButtonNode _closeBtn;
		protected ControlNode _soundFlippingCard;
		protected ControlNode _soundGallerySlide;
		protected ContainerNode _buttons;
		protected ButtonNode _showMeBtn;
		protected ControlNode _backButtonContainer;
		protected ControlNode _showMeTooltip;
		protected ContainerNode _galleryEventsPanel;
		protected ButtonNode _virtualHighlightsBtn;
		protected ButtonNode _brightLightsBtn;
		protected ButtonNode _risingStarsBtn;
		protected ButtonNode _vivaLasVegasBtn;
		protected ButtonNode _earlyDaysBtn;
		protected ButtonNode _backButton;
		protected MultilineBitmapTextNode _virtualHighlightsBtnHeader;
		protected MultilineBitmapTextNode _brightLightsBtnHeader;
		protected MultilineBitmapTextNode _risingStarsBtnHeader;
		protected MultilineBitmapTextNode _vivaLasVegasBtnHeader;
		protected MultilineBitmapTextNode _earlyDaysBtnHeader;

		public TtbGalleryPopup(ContainerNode root) : base(root)
		{
		}
		
		public void InitializePopup(IUiControlFactory controlFactory)
		{
			_uiControlFactory = controlFactory;
		}
		
		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
                // _actionLauncher is only created in OnInitialize, so it must have run before
                // Dispose.
                _actionLauncher.Dispose();
			}
			
            base.Dispose(disposing);
		}
		
        protected override void OnInitialize()
		{
			base.OnInitialize();

			_actionLauncher = new ActionLauncher(_sceneObject.Game.FramePulse);
			CreateScrollArea();
			// The panel's existing children are disposed and replaced by the scroll area, whose
			// viewport CreateScrollArea sized to this same panel.
			_galleryEventsPanel.RemoveAllChildren(ComponentRemoveMode.Dispose);
			_galleryEventsPanel.AddChild(_scrollArea);
			_scrollThreshold = (Int32)(_galleryEventsPanel.BoundingRect.Height * 0.2);
			// Wild has no button, so ChangeButtonState must never be given that group, or the
			// lookup at the _galleryGroupBtns indexer throws.
			_galleryGroupBtns.Add(TtbEventGroup.BrightLightsCity, _brightLightsBtn);
			_galleryGroupBtns.Add(TtbEventGroup.EarlyDays, _earlyDaysBtn);
			_galleryGroupBtns.Add(TtbEventGroup.RisingStars, _risingStarsBtn);
			_galleryGroupBtns.Add(TtbEventGroup.VirtualHighlights, _virtualHighlightsBtn);
			_galleryGroupBtns.Add(TtbEventGroup.VivaLasVegas, _vivaLasVegasBtn);
			// Selects the first group with no card flip, before any content has been loaded.
			ChangeButtonState(TtbEventGroup.EarlyDays, true);
			Subscribe();
		}

		public override Boolean OnNavigateBack()
		{
			Close(true);

			return true;
		}

		/// <summary>
		/// Picks the group to highlight from the scroll offset, which Update reads on each call.
		/// Take threshold 100, viewport height 500 and VivaLasVegas at offset 800. At top 750,
		/// distanceUp is 50, so VivaLasVegas is selected. At top 250, distanceDown is \|250 − (800
		/// − 500)\| = 50, so the previous group, EarlyDays, is selected.
		/// </summary>
		public void Update()
		{
			for (Int32 i = 0; i < _groupOffset.Count; i++)
			{
				if (_groupOffset.ElementAt(i).Key != TtbEventGroup.Wild)
				{
					var top = (Int32)Math.Abs(_scrollArea.ContentOffset.Y);
					var distanceUp = Math.Abs(top - _groupOffset.ElementAt(i).Value);
					var distanceDown = Math.Abs(top - (_groupOffset.ElementAt(i).Value - _scrollArea.BoundingRect.Height));

					// A distance of exactly 0 is skipped, so reaching an edge with no offset does
					// not reselect anything. When the group is already active, the loop goes on to
					// check later groups.
					if (distanceUp != 0 && distanceUp <= _scrollThreshold)
					{
						if (_activeGroupBtn.Item1 != _groupOffset.ElementAt(i).Key)
						{
							ChangeButtonState(_groupOffset.ElementAt(i).Key, false);
							break;
						}

						continue;
					}

					// Fires when the group's top sits near the bottom of the viewport. i != 0 is
					// needed because the previous entry is read at index i − 1.
					if (distanceDown != 0 && distanceDown <= _scrollThreshold && i != 0)
					{
						ChangeButtonState(_groupOffset.ElementAt(i - 1).Key, false);
						break;
					}
				}
			}
		}

		private void Subscribe()
		{
			// Clicks use the default withRotation = true, so a click flips the cards and scrolls.
			// Update's calls only swap the button highlight.
			_brightLightsBtn.Clicked += () => ChangeButtonState(TtbEventGroup.BrightLightsCity);
			_earlyDaysBtn.Clicked += () => ChangeButtonState(TtbEventGroup.EarlyDays);
			_risingStarsBtn.Clicked += () => ChangeButtonState(TtbEventGroup.RisingStars);
			_virtualHighlightsBtn.Clicked += () => ChangeButtonState(TtbEventGroup.VirtualHighlights);
			_vivaLasVegasBtn.Clicked += () => ChangeButtonState(TtbEventGroup.VivaLasVegas);
			_backButton.Clicked += async () => await HideEventBigFormat();
			OnClosed += TtbGalleryPopup_OnClosed;
		}

		private void TtbGalleryPopup_OnClosed(bool obj)
		{
			SceneStates_GalleryHide();
		}

		/// <summary>
		/// For each group item whose enlarged event is open, starts the back-container
		/// disappearance and awaits the event's own disappearance. It then disposes the event and
		/// sets it to null.
		/// </summary>
		private async Task HideEventBigFormat()
		{
			using (await _semaphore.LockAsync())
			{
				foreach (var galleryGroupItem in _galleryGroupItems.Values)
				{
					if (galleryGroupItem.CurrentBigEvent != null)
					{
						BackButtonContainer_BackDisappearance();
						await galleryGroupItem.CurrentBigEvent.DissapearAsync();
						galleryGroupItem.CurrentBigEvent.Dispose();
						galleryGroupItem.CurrentBigEvent = null;
					}
				}
			}
		}

		/// <summary>
		/// async void, so the caller neither waits nor sees exceptions. Calls made while an earlier
		/// one is animating are dropped, not queued. Selecting the group that is already active
		/// also does nothing.
		/// </summary>
		private async void ChangeButtonState(TtbEventGroup galleryGroup, Boolean withRotation = true)
		{
			if (_animationTask != null || _rotateAnimationTask != null)
			{
				return;
			}

			if (_activeGroupBtn != null && _activeGroupBtn.Item1 == galleryGroup)
			{
				return;
			}

			// Any enlarged event is closed before the highlight moves to another group.
			_animationTask = HideEventBigFormat();
			await _animationTask;
			
			if (_activeGroupBtn != null && _activeGroupBtn.Item2 != null)
			{
				_animationTask = _activeGroupBtn.Item2.PostStateMachineEventAsync("go_to_unselect");
				await _animationTask;
			}
			
			if (withRotation)
			{
				// Started without being awaited, so the card flip runs alongside the old button's
				// unselect-to-select animation. It is awaited further down.
				_rotateAnimationTask = RotateEventItems(galleryGroup);
			}

			_activeGroupBtn = new Tuple<TtbEventGroup, ButtonNode>(galleryGroup, _galleryGroupBtns[galleryGroup]);
			_animationTask = _activeGroupBtn.Item2.PostStateMachineEventAsync("go_to_select");
			await _animationTask;
			
			if (_rotateAnimationTask != null)
			{
				// The flip sound plays whenever a rotation task exists, even when there were no
				// group items to rotate.
				SoundFlippingCard_FlippingCards();
				await _rotateAnimationTask;
			}
		    
			_animationTask = null;
			_rotateAnimationTask = null;
		}

		/// <summary>
		/// Puts every item's StartRotation action first, then an empty interval lasting the first
		/// item's RotationDuration, then the scroll to the group's offset, then every EndRotation
		/// action, all in one SequenceInterval. If there are no items it completes at once.
		/// </summary>
		private async Task RotateEventItems(TtbEventGroup galleryGroup)
		{
			if (_galleryGroupItems.Count > 0)
			{
				var tasks = new List<AbstractIntervalAction>();
				foreach (var eventItems in _galleryGroupItems)
				{
					tasks.Add(eventItems.Value.StartRotation());
				}

				tasks.Add(new EmptyIntervalAction((Single)_galleryGroupItems.First().Value.RotationDuration));
				// Groups with no recorded offset are flipped without scrolling.
				if (_groupOffset.ContainsKey(galleryGroup))
				{
					tasks.Add(new FuncIntervalAction(() => { _scrollArea.ScrollTo(new Vector2D(_scrollArea.TransformModel.Position.X, _groupOffset[galleryGroup])); }, true));
				}
				foreach (var eventItems in _galleryGroupItems)
				{
					tasks.Add(eventItems.Value.EndRotation());
				}

				await _actionLauncher.StartActionAsync(new SequenceInterval(tasks));
			}
		}
		
		private void CreateScrollArea()
		{
			// The scroll area starts with an empty size. Its touch area and viewport match the
			// panel's bounds, and LoadEventPanel sets ContentSize once content exists.
			_scrollArea = new ScrollAreaNode(_sceneObject.Game, Size.Empty) { TouchableArea = _galleryEventsPanel.BoundingRect, ViewportSize = _galleryEventsPanel.BoundingRect.Size() };
		}

        public void Initialize(LoadImageHelper loadImageHelper)
		{
			_loadImageHelper = loadImageHelper;
			_showMeBtn.Clicked += ShowMeBtn_Clicked;
            // Gives the popup the largest possible draw order.
            DrawOrder = Int32.MaxValue;
		}

		/// <summary>
		/// Loads all group content first and only then sends gallery_show, so the gallery is not
		/// shown while empty.
		/// </summary>
		public async Task GalleryState(GalleryGroupDto[] eventGroups, IList<TtbEventImage> eventImages)
		{
			await LoadEventPanel(eventGroups, eventImages);
			SceneStates_GalleryShow();
		}
		
		private async void ShowMeBtn_Clicked()
		{
			if (_tooltipShowingtask != null)
			{
				return;
			}

			_tooltipShowingtask = _showMeTooltip.PostStateMachineEventAsync("show_tooltip");
			await _tooltipShowingtask;
			_tooltipShowingtask = null;
		}

		/// <summary>
		/// Builds the vertical layout of groups and separators and records each group's start
		/// offset. EarlyDays is fixed at 0. If EarlyDays plus its separator measure 640 px,
		/// VivaLasVegas is recorded at 640. Every groupId must be a key of _groupTypeById. Because
		/// Dictionary.Add throws on a repeated key, each id may appear once and this runs once per
		/// popup.
		/// </summary>
		private async Task LoadEventPanel(GalleryGroupDto[] eventGroups, IList<TtbEventImage> eventImages)
		{
			var eventsLayout = new LinearLayout(_sceneObject.Game, LinearLayout.Direction.Vertical);
			_groupOffset.Add(TtbEventGroup.EarlyDays, 0);
			foreach (var eventGroup in eventGroups)
			{
				if (_groupTypeById[eventGroup.groupId] != TtbEventGroup.Wild)
				{
					// The item receives two callbacks. One adds a node straight onto the events
					// panel, outside the scroll area. The other shows the back button.
					var eventGroupItem = new TtbGalleryGroupItem(_loadImageHelper, Game, x => _galleryEventsPanel.AddChild(x), () => _backButtonContainer.PostStateMachineEvent("back_emergence"), _uiControlFactory);
					await eventGroupItem.InitializeAsync(eventGroup, eventImages);
					_galleryGroupItems.Add(_groupTypeById[eventGroup.groupId], eventGroupItem);
					eventsLayout.Add(eventGroupItem.GalleryGroupLayout);
					if (_groupTypeById[eventGroup.groupId] != TtbEventGroup.VirtualHighlights)
					{
						// The separator after a group takes the look of the following id's group.
						// VirtualHighlights, id 5, gets none because nothing follows it before
						// Wild.
						eventsLayout.Add(await CreateSeparatorAsync(_groupTypeById[eventGroup.groupId + 1]));
					}
					// The layout is recalculated here so that its height includes the newly added
					// group and separator before that height is stored as the next group's offset.
					eventsLayout.Layout();
					if (_groupTypeById[eventGroup.groupId + 1] != TtbEventGroup.Wild)
					{
						_groupOffset.Add(_groupTypeById[eventGroup.groupId + 1], eventsLayout.BoundingRect.Height);
					}
				}
			}
			eventsLayout.Layout();
			_scrollArea.AddContent(eventsLayout);
			// ContentSize must match the laid-out content, or the scroll range would not reach the
			// last group.
			_scrollArea.ContentSize = new Size(eventsLayout.BoundingRect.Width, eventsLayout.BoundingRect.Height);
		}

		/// <summary>
		/// Builds a themed separator through a temporary control. The separator is detached with
		/// ComponentRemoveMode.None before that control is disposed, so the returned node is no
		/// longer its child.
		/// </summary>
		private async Task<ControlNode> CreateSeparatorAsync(TtbEventGroup groupType)
		{
            var tempLayout = await _uiControlFactory.CreateAndInitializeAsync<TtbGalleryPopupSeparatorUiControl>();
			tempLayout.SetState(groupType);
			var separator = tempLayout.Separator;

            (separator?.Parent as ContainerNode)?.RemoveChild(separator, ComponentRemoveMode.None);
            tempLayout.Dispose();

			return separator;
		}

		/// <summary>
		/// This method and the ones after it each send one fixed event name to the state machine of
		/// the node in their name. They are thin wrappers and keep no state of their own.
		/// </summary>
		public void SceneStates_Init()
		{
			_sceneStates.StateMachine.SendEvent("init");
		}

		public void SceneStates_GalleryShow()
		{
			_sceneStates.StateMachine.SendEvent("gallery_show");
		}

		public void SceneStates_GalleryHide()
		{
			_sceneStates.StateMachine.SendEvent("gallery_hide");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}

		public void SoundFlippingCard_Init()
		{
			_soundFlippingCard.StateMachine.SendEvent("init");
		}

		public void SoundFlippingCard_FlippingCards()
		{
			_soundFlippingCard.StateMachine.SendEvent("flipping_cards");
		}

		public void SoundGallerySlide_Init()
		{
			_soundGallerySlide.StateMachine.SendEvent("init");
		}

		public void SoundGallerySlide_Slide()
		{
			_soundGallerySlide.StateMachine.SendEvent("slide");
		}

		public void VirtualHighlightsBtn_Unselect()
		{
			_virtualHighlightsBtn.StateMachine.SendEvent("unselect");
		}

		public void VirtualHighlightsBtn_GoToSelect()
		{
			_virtualHighlightsBtn.StateMachine.SendEvent("go_to_select");
		}

		public void VirtualHighlightsBtn_Select()
		{
			_virtualHighlightsBtn.StateMachine.SendEvent("select");
		}

		public void VirtualHighlightsBtn_GoToUnselect()
		{
			_virtualHighlightsBtn.StateMachine.SendEvent("go_to_unselect");
		}

		public void VirtualHighlightsBtn_Up()
		{
			_virtualHighlightsBtn.StateMachine.SendEvent("up");
		}

		public void BrightLightsBtn_Unselect()
		{
			_brightLightsBtn.StateMachine.SendEvent("unselect");
		}

		public void BrightLightsBtn_GoToSelect()
		{
			_brightLightsBtn.StateMachine.SendEvent("go_to_select");
		}

		public void BrightLightsBtn_Select()
		{
			_brightLightsBtn.StateMachine.SendEvent("select");
		}

		public void BrightLightsBtn_GoToUnselect()
		{
			_brightLightsBtn.StateMachine.SendEvent("go_to_unselect");
		}

		public void BrightLightsBtn_Up()
		{
			_brightLightsBtn.StateMachine.SendEvent("up");
		}

		public void RisingStarsBtn_Unselect()
		{
			_risingStarsBtn.StateMachine.SendEvent("unselect");
		}

		public void RisingStarsBtn_GoToSelect()
		{
			_risingStarsBtn.StateMachine.SendEvent("go_to_select");
		}

		public void RisingStarsBtn_Select()
		{
			_risingStarsBtn.StateMachine.SendEvent("select");
		}

		public void RisingStarsBtn_GoToUnselect()
		{
			_risingStarsBtn.StateMachine.SendEvent("go_to_unselect");
		}

		public void RisingStarsBtn_Up()
		{
			_risingStarsBtn.StateMachine.SendEvent("up");
		}

		public void VivaLasVegasBtn_Unselect()
		{
			_vivaLasVegasBtn.StateMachine.SendEvent("unselect");
		}

		public void VivaLasVegasBtn_GoToSelect()
		{
			_vivaLasVegasBtn.StateMachine.SendEvent("go_to_select");
		}

		public void VivaLasVegasBtn_Select()
		{
			_vivaLasVegasBtn.StateMachine.SendEvent("select");
		}

		public void VivaLasVegasBtn_GoToUnselect()
		{
			_vivaLasVegasBtn.StateMachine.SendEvent("go_to_unselect");
		}

		public void VivaLasVegasBtn_Up()
		{
			_vivaLasVegasBtn.StateMachine.SendEvent("up");
		}

		public void EarlyDaysBtn_Unselect()
		{
			_earlyDaysBtn.StateMachine.SendEvent("unselect");
		}

		public void EarlyDaysBtn_GoToSelect()
		{
			_earlyDaysBtn.StateMachine.SendEvent("go_to_select");
		}

		public void EarlyDaysBtn_Select()
		{
			_earlyDaysBtn.StateMachine.SendEvent("select");
		}

		public void EarlyDaysBtn_GoToUnselect()
		{
			_earlyDaysBtn.StateMachine.SendEvent("go_to_unselect");
		}

		public void EarlyDaysBtn_Up()
		{
			_earlyDaysBtn.StateMachine.SendEvent("up");
		}

		public void ShowMeBtn_Up()
		{
			_showMeBtn.StateMachine.SendEvent("up");
		}

		public void BackButtonContainer_BackHide()
		{
			_backButtonContainer.StateMachine.SendEvent("back_hide");
		}

		public void BackButtonContainer_BackEmergence()
		{
			_backButtonContainer.StateMachine.SendEvent("back_emergence");
		}

		public void BackButtonContainer_BackDisappearance()
		{
			_backButtonContainer.StateMachine.SendEvent("back_disappearance");
		}

		public void BackButtonContainer_BackBtn()
		{
			_backButtonContainer.StateMachine.SendEvent("back_btn");
		}

		public void BackButton_Up()
		{
			_backButton.StateMachine.SendEvent("up");
		}

		public void ShowMeTooltip_Default()
		{
			_showMeTooltip.StateMachine.SendEvent("default");
		}

		public void ShowMeTooltip_ShowTooltip()
		{
			_showMeTooltip.StateMachine.SendEvent("show_tooltip");
		}

		/// <summary>
		/// Every protected node field stays null until this runs. Each lookup goes through the
		/// previously found parent, so a missing id higher up breaks every lookup below it. The
		/// base call comes after the lookups.
		/// </summary>
		protected override void InitializeComponents()
		{
			_sceneStates = _sceneObject.FindById<ControlNode>("SceneStates");
			_galleryGroupsHolders = _sceneStates.FindById<ContainerNode>("galleryGroupsHolders");
			_holder = _galleryGroupsHolders.FindById<ContainerNode>("Holder");
			_closeBtn = _galleryGroupsHolders.FindById<ButtonNode>("CloseBtn");
			_soundFlippingCard = _galleryGroupsHolders.FindById<ControlNode>("SoundFlippingCard");
			_soundGallerySlide = _galleryGroupsHolders.FindById<ControlNode>("SoundGallerySlide");
			_buttons = _galleryGroupsHolders.FindById<ContainerNode>("Buttons");
			_showMeBtn = _galleryGroupsHolders.FindById<ButtonNode>("ShowMeBtn");
			_backButtonContainer = _galleryGroupsHolders.FindById<ControlNode>("backButtonContainer");
			_showMeTooltip = _galleryGroupsHolders.FindById<ControlNode>("ShowMeTooltip");
			_galleryEventsPanel = _holder.FindById<ContainerNode>("GalleryEventsPanel");
			_virtualHighlightsBtn = _buttons.FindById<ButtonNode>("VirtualHighlightsBtn");
			_brightLightsBtn = _buttons.FindById<ButtonNode>("BrightLightsBtn");
			_risingStarsBtn = _buttons.FindById<ButtonNode>("RisingStarsBtn");
			_vivaLasVegasBtn = _buttons.FindById<ButtonNode>("VivaLasVegasBtn");
			_earlyDaysBtn = _buttons.FindById<ButtonNode>("EarlyDaysBtn");
			_backButton = _backButtonContainer.FindById<ButtonNode>("backButton");
			_virtualHighlightsBtnHeader = _virtualHighlightsBtn.FindById<MultilineBitmapTextNode>("Header");
			_brightLightsBtnHeader = _brightLightsBtn.FindById<MultilineBitmapTextNode>("Header");
			_risingStarsBtnHeader = _risingStarsBtn.FindById<MultilineBitmapTextNode>("Header");
			_vivaLasVegasBtnHeader = _vivaLasVegasBtn.FindById<MultilineBitmapTextNode>("Header");
			_earlyDaysBtnHeader = _earlyDaysBtn.FindById<MultilineBitmapTextNode>("Header");
			base.InitializeComponents();
		}

		/// <summary>
		/// Holds the same event names that the methods above pass as literals. Nothing in this
		/// class reads these constants.
		/// </summary>
		public static class States
		{
			public const String Init = "init";
			public const String GalleryShow = "gallery_show";
			public const String GalleryHide = "gallery_hide";
			public const String Up = "up";
			public const String FlippingCards = "flipping_cards";
			public const String Slide = "slide";
			public const String Unselect = "unselect";
			public const String GoToSelect = "go_to_select";
			public const String Select = "select";
			public const String GoToUnselect = "go_to_unselect";
			public const String BackHide = "back_hide";
			public const String BackEmergence = "back_emergence";
			public const String BackDisappearance = "back_disappearance";
			public const String BackBtn = "back_btn";
			public const String Default = "default";
			public const String ShowTooltip = "show_tooltip";
		}
	}
}
