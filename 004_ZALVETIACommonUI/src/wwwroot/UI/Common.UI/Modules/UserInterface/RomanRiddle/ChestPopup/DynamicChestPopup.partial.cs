/*
 * Binds every protected node field to the scene graph by id and offers one method per
 * state-machine event. InitializeComponents walks down from _sceneObject through a fixed
 * hierarchy, where each lookup searches inside a node found earlier, and it calls
 * base.InitializeComponents only once all fields are set. The States class holds the event names,
 * and each Node_Event method synchronously sends one of them to one node's StateMachine. Several
 * ids repeat under different parents ("popupsStates", "sparesTxt", "itemsTxt", "arrow",
 * "arrowAnimation"), so those field names join the parent name and the child name.
 */
namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.ChestPopup
{
	using Monosyne;
	using Monosyne.Events;
	using Monosyne.Fsm;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Layout;
	using Monosyne.Scene.V3.Widgets;
	using Slots.Common.Models;
	using Slots.Common.Scene.Resources;

	public partial class DynamicChestPopup
	{
		/// <summary>
		/// This is the root of the popup; InitSummaryScroll sizes the swipe table to its bounding
		/// rect.
		/// </summary>
		protected ProjectionBoundsNode _scenePotPopup;
		protected LinearLayoutGroupNode _popups;
		protected BoundsLayoutElementNode _popupsStates;
		/// <summary>
		/// This is the inner control node with the same "popupsStates" id, found inside the layout
		/// element of that name.
		/// </summary>
		protected ControlNode _popupsStatespopupsStates;
		protected ControlNode _transitionSound;
		/// <summary>
		/// Most widgets are looked up under this node. OnInitialize replaces its event filters to
		/// catch "popupOpened".
		/// </summary>
		protected ControlNode _popupAnimStates;
		protected ContainerNode _bgHolder;
		protected ContainerNode _bottomBorderHolder;
		protected ContainerNode _flagHolder;
		protected ControlNode _checkboxStates;
		protected ContainerNode _titleChestHolder;
		protected ContainerNode _titlePots;
		protected ContainerNode _chestIndicatorStates;
		protected ControlNode _moreItems;
		protected ButtonNode _closeBtn;
		protected ControlNode _arrowRightContainer;
		protected ControlNode _arrowLeftContainer;
		/// <summary>
		/// This container holds _sparesTxtsparesTxt, the text node that actually shows the balance.
		/// </summary>
		protected ContainerNode _sparesTxt;
		protected ContainerNode _potHolder;
		protected RasterizerNode _itemsMask;
		protected ButtonNode _mainBtn;
		protected ControlNode _sparesAnimationStates;
		protected ControlNode _sparesStarAnimation;
		/// <summary>
		/// The walkthrough page events reach this node both through the synchronous
		/// WalkthroughStates_ methods and through the async walkthrough actions.
		/// </summary>
		protected ControlNode _walkthroughStates;
		protected ContainerNode _walkthroughPowerItemHolder;
		protected CheckBoxNode _popupToggle;
		protected BitmapTextNode _titleChestField;
		protected BitmapTextNode _chestSourceText;
		protected BitmapTextNode _sparesTxtsparesTxt;
		protected ContainerNode _itemsPagePlaceholder;
		/// <summary>
		/// This is a color-correction node inside the main button, exposed as ButtonHolder.
		/// </summary>
		protected ColorCorrectionNode _buttonHolder;
		protected ContainerNode _animationHolder;
		protected WidgetNode _fakeBtn;
		/// <summary>
		/// GetItemImageBounds returns this node.
		/// </summary>
		protected RenderStatesNode _itemImageBounds;
		protected ControlNode _stars;
		protected ControlNode _indicationStates;
		protected ButtonNode _nextBtn7;
		protected ButtonNode _nextBtn8;
		/// <summary>
		/// This is the count text under "moreItems", which SetCardsCount writes. It is a different
		/// node from the "itemsTxt" under the walkthrough node below.
		/// </summary>
		protected BitmapTextNode _moreItemsitemsTxt;
		protected RenderStatesNode _walkthroughStatesitemsTxt;
		/// <summary>
		/// The Clicked events of both arrow buttons are wired in InitSummaryScroll, and their
		/// up/inactive states reflect whether navigation is enabled.
		/// </summary>
		protected ButtonNode _arrowRightContainerarrow;
		protected ButtonNode _arrowLeftContainerarrow;
		protected ControlNode _arrowRightContainerarrowAnimation;
		protected ControlNode _arrowLeftContainerarrowAnimation;
		protected MultilineBitmapTextNode _itemsName;
		protected ControlNode _badgeNew;
		protected MultilineBitmapTextNode _multiplierValue;

		/// <summary>
		/// Each constant is an event name sent to a node's state machine. SetRareness and
		/// SetInitTutorialIndicationState build such names at runtime instead of using these
		/// constants, so the star names here must keep the "{n}_stars" form.
		/// </summary>
		public static class States
		{
			public const string Popups = "popups";
			public const string ShortPopups = "shortPopups";

			public const string Inactive = "inactive";
			public const string Active = "active";

			public const string Up = "up";

			public const string Default = "default";
			public const string Show = "show";

			public const string Hide = "hide";

			public const string HideAnim = "hideAnim";
			public const string ShowAnim = "showAnim";

			public const string Empty = "empty";
			public const string Middle = "middle";
			public const string Right = "right";
			public const string Phoenix = "phoenix";

			public const string Page7Show = "page7Show";
			public const string Page7ShowStatic = "page7ShowStatic";
			public const string Page7Hide = "page7Hide";
			public const string Page8Show = "page8Show";
			public const string Page8ShowStatic = "page8ShowStatic";
			public const string Page8Hide = "page8Hide";
			public const string Page9Show = "page9Show";
			public const string Page9ShowStatic = "page9ShowStatic";
			public const string Page9Hide = "page9Hide";

			public const string HideStar = "hideStar";
			public const string N1Stars = "1_stars";
			public const string N2Stars = "2_stars";
			public const string N3Stars = "3_stars";
			public const string N4Stars = "4_stars";
			public const string N5Stars = "5_stars";

			public const string New = "new";
			public const string Multiplier = "multiplier";

			public const string Init = "init";
			public const string Idle = "idle";

			public const string SoundStop = "sound_stop";
			public const string SoundPlay = "sound_play";
		}

		protected override void InitializeComponents()
		{
			// _sceneObject comes from the base class and must already be loaded when this runs.
			// All later lookups hang off this node.
			_scenePotPopup = _sceneObject.FindById< ProjectionBoundsNode >( "scenePotPopup" );
			_popups = _scenePotPopup.FindById< LinearLayoutGroupNode >( "popups" );
			_popupsStates = _popups.FindById< BoundsLayoutElementNode >( "popupsStates" );
			// The same id is searched for again, one level down, to reach the control node inside
			// the layout element.
			_popupsStatespopupsStates = _popupsStates.FindById< ControlNode >( "popupsStates" );
			_transitionSound = _popupsStates.FindById< ControlNode >( "transitionSound" );
			// Lookups must run in this order, because each FindById searches inside a node
			// assigned on an earlier line.
			_popupAnimStates = _popupsStatespopupsStates.FindById< ControlNode >( "popupAnimStates" );
			_bgHolder = _popupAnimStates.FindById< ContainerNode >( "BgHolder" );
			_bottomBorderHolder = _popupAnimStates.FindById< ContainerNode >( "BottomBorderHolder" );
			_flagHolder = _popupAnimStates.FindById< ContainerNode >( "FlagHolder" );
			_checkboxStates = _popupAnimStates.FindById< ControlNode >( "checkboxStates" );
			_titleChestHolder = _popupAnimStates.FindById< ContainerNode >( "titleChestHolder" );
			_titlePots = _popupAnimStates.FindById< ContainerNode >( "titlePots" );
			_chestIndicatorStates = _popupAnimStates.FindById< ContainerNode >( "chestIndicatorStates" );
			_moreItems = _popupAnimStates.FindById< ControlNode >( "moreItems" );
			_closeBtn = _popupAnimStates.FindById< ButtonNode >( "CloseBtn" );
			_arrowRightContainer = _popupAnimStates.FindById< ControlNode >( "arrowRightContainer" );
			_arrowLeftContainer = _popupAnimStates.FindById< ControlNode >( "arrowLeftContainer" );
			_sparesTxt = _popupAnimStates.FindById< ContainerNode >( "sparesTxt" );
			_potHolder = _popupAnimStates.FindById< ContainerNode >( "potHolder" );
			_itemsMask = _popupAnimStates.FindById< RasterizerNode >( "itemsMask" );
			_mainBtn = _popupAnimStates.FindById< ButtonNode >( "MainBtn" );
			_sparesAnimationStates = _popupAnimStates.FindById< ControlNode >( "sparesAnimationStates" );
			_sparesStarAnimation = _popupAnimStates.FindById< ControlNode >( "sparesStarAnimation" );
			_walkthroughStates = _popupAnimStates.FindById< ControlNode >( "walkthroughStates" );
			_walkthroughPowerItemHolder = _popupAnimStates.FindById< ContainerNode >( "walkthroughPowerItemHolder" );
			// From here on, children are looked up inside the second-level nodes found above
			// rather than under _popupAnimStates.
			_popupToggle = _checkboxStates.FindById< CheckBoxNode >( "popupToggle" );
			_titleChestField = _titlePots.FindById< BitmapTextNode >( "titleChestField" );
			_chestSourceText = _chestIndicatorStates.FindById< BitmapTextNode >( "chestSourceText" );
			_sparesTxtsparesTxt = _sparesTxt.FindById< BitmapTextNode >( "sparesTxt" );
			_itemsPagePlaceholder = _itemsMask.FindById< ContainerNode >( "itemsPagePlaceholder" );
			_buttonHolder = _mainBtn.FindById< ColorCorrectionNode >( "ButtonHolder" );
			_animationHolder = _sparesAnimationStates.FindById< ContainerNode >( "animationHolder" );
			_fakeBtn = _walkthroughStates.FindById< WidgetNode >( "fakeBtn" );
			_itemImageBounds = _walkthroughStates.FindById< RenderStatesNode >( "itemImageBounds" );
			_stars = _walkthroughStates.FindById< ControlNode >( "stars" );
			_indicationStates = _walkthroughStates.FindById< ControlNode >( "indicationStates" );
			_nextBtn7 = _walkthroughStates.FindById< ButtonNode >( "nextBtn7" );
			_nextBtn8 = _walkthroughStates.FindById< ButtonNode >( "nextBtn8" );
			_moreItemsitemsTxt = _moreItems.FindById< BitmapTextNode >( "itemsTxt" );
			_walkthroughStatesitemsTxt = _walkthroughStates.FindById< RenderStatesNode >( "itemsTxt" );
			// Both containers hold a child with the id "arrow", so each lookup is scoped to its
			// own container to tell them apart.
			_arrowRightContainerarrow = _arrowRightContainer.FindById< ButtonNode >( "arrow" );
			_arrowLeftContainerarrow = _arrowLeftContainer.FindById< ButtonNode >( "arrow" );
			_arrowRightContainerarrowAnimation = _arrowRightContainer.FindById< ControlNode >( "arrowAnimation" );
			_arrowLeftContainerarrowAnimation = _arrowLeftContainer.FindById< ControlNode >( "arrowAnimation" );
			// The item name text lives under the walkthrough's "itemsTxt" render node, not under
			// the one in moreItems.
			_itemsName = _walkthroughStatesitemsTxt.FindById< MultilineBitmapTextNode >( "itemsName" );
			_badgeNew = _indicationStates.FindById< ControlNode >( "BadgeNew" );
			_multiplierValue = _indicationStates.FindById< MultilineBitmapTextNode >( "multiplierValue" );
			// The base runs last, so any base logic that reads these fields sees them already
			// populated.
			base.InitializeComponents();
		}

		public void PopupAnimStates_Popups()
		{
			_popupAnimStates.StateMachine.SendEvent( States.Popups );
		}

		public void PopupAnimStates_ShortPopups()
		{
			// OpenExpandedChest sends this event.
			_popupAnimStates.StateMachine.SendEvent( States.ShortPopups );
		}

		public void CheckboxStates_Inactive()
		{
			_checkboxStates.StateMachine.SendEvent( States.Inactive );
		}

		public void CheckboxStates_Active()
		{
			// ShowCollapseChestCheckbox calls this. The checked value itself is read and written
			// on _popupToggle directly.
			_checkboxStates.StateMachine.SendEvent( States.Active );
		}

		public void PopupToggle_Up()
		{
			_popupToggle.StateMachine.SendEvent( States.Up );
		}

		public void MoreItems_Default()
		{
			_moreItems.StateMachine.SendEvent( States.Default );
		}

		public void MoreItems_Show()
		{
			// ShowMoreItems calls this.
			_moreItems.StateMachine.SendEvent( States.Show );
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent( States.Up );
		}

		public void ArrowRightContainer_Hide()
		{
			_arrowRightContainer.StateMachine.SendEvent( States.Hide );
		}

		public void ArrowRightContainer_Show()
		{
			// ShowSummaryArrows shows both arrow containers, through this method and
			// ArrowLeftContainer_Show.
			_arrowRightContainer.StateMachine.SendEvent( States.Show );
		}

		public void ArrowRightContainerarrow_Up()
		{
			// EnableNextButton and DisableNextButton map to these two methods; the left arrow pair
			// below serves the previous button in the same way.
			_arrowRightContainerarrow.StateMachine.SendEvent( States.Up );
		}

		public void ArrowRightContainerarrow_Inactive()
		{
			_arrowRightContainerarrow.StateMachine.SendEvent( States.Inactive );
		}

		public void ArrowRightContainerarrowAnimation_HideAnim()
		{
			_arrowRightContainerarrowAnimation.StateMachine.SendEvent( States.HideAnim );
		}

		public void ArrowRightContainerarrowAnimation_ShowAnim()
		{
			_arrowRightContainerarrowAnimation.StateMachine.SendEvent( States.ShowAnim );
		}

		public void ArrowLeftContainer_Hide()
		{
			_arrowLeftContainer.StateMachine.SendEvent( States.Hide );
		}

		public void ArrowLeftContainer_Show()
		{
			_arrowLeftContainer.StateMachine.SendEvent( States.Show );
		}

		public void ArrowLeftContainerarrow_Up()
		{
			_arrowLeftContainerarrow.StateMachine.SendEvent( States.Up );
		}

		public void ArrowLeftContainerarrow_Inactive()
		{
			_arrowLeftContainerarrow.StateMachine.SendEvent( States.Inactive );
		}

		public void ArrowLeftContainerarrowAnimation_HideAnim()
		{
			_arrowLeftContainerarrowAnimation.StateMachine.SendEvent( States.HideAnim );
		}

		public void ArrowLeftContainerarrowAnimation_ShowAnim()
		{
			_arrowLeftContainerarrowAnimation.StateMachine.SendEvent( States.ShowAnim );
		}

		public void MainBtn_Up()
		{
			_mainBtn.StateMachine.SendEvent( States.Up );
		}

		public void SparesAnimationStates_Empty()
		{
			_sparesAnimationStates.StateMachine.SendEvent( States.Empty );
		}

		public void SparesAnimationStates_Middle()
		{
			// SparesAnimationMiddle, SparesAnimationRight and SparesAnimationPhoenix each send one
			// of these events to the same spares animation node.
			_sparesAnimationStates.StateMachine.SendEvent( States.Middle );
		}

		public void SparesAnimationStates_Right()
		{
			_sparesAnimationStates.StateMachine.SendEvent( States.Right );
		}

		public void SparesAnimationStates_Phoenix()
		{
			_sparesAnimationStates.StateMachine.SendEvent( States.Phoenix );
		}

		public void SparesStarAnimation_Hide()
		{
			_sparesStarAnimation.StateMachine.SendEvent( States.Hide );
		}

		public void SparesStarAnimation_Show()
		{
			// SparesAnimationShow calls this.
			_sparesStarAnimation.StateMachine.SendEvent( States.Show );
		}

		public void WalkthroughStates_Empty()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Empty );
		}

		public void WalkthroughStates_Page7Show()
		{
			// The async walkthrough actions post these same names through
			// PostStateMachineEventAsync instead of calling these synchronous methods.
			_walkthroughStates.StateMachine.SendEvent( States.Page7Show );
		}

		public void WalkthroughStates_Page7ShowStatic()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page7ShowStatic );
		}

		public void WalkthroughStates_Page7Hide()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page7Hide );
		}

		public void WalkthroughStates_Page8Show()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page8Show );
		}

		public void WalkthroughStates_Page8ShowStatic()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page8ShowStatic );
		}

		public void WalkthroughStates_Page8Hide()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page8Hide );
		}

		public void WalkthroughStates_Page9Show()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page9Show );
		}

		public void WalkthroughStates_Page9ShowStatic()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page9ShowStatic );
		}

		public void WalkthroughStates_Page9Hide()
		{
			_walkthroughStates.StateMachine.SendEvent( States.Page9Hide );
		}

		public void Stars_HideStar()
		{
			_stars.StateMachine.SendEvent( States.HideStar );
		}

		public void Stars_1Stars()
		{
			// SetRareness reaches these same events by formatting the star count into the name
			// rather than calling these methods.
			_stars.StateMachine.SendEvent( States.N1Stars );
		}

		public void Stars_2Stars()
		{
			_stars.StateMachine.SendEvent( States.N2Stars );
		}

		public void Stars_3Stars()
		{
			_stars.StateMachine.SendEvent( States.N3Stars );
		}

		public void Stars_4Stars()
		{
			_stars.StateMachine.SendEvent( States.N4Stars );
		}

		public void Stars_5Stars()
		{
			_stars.StateMachine.SendEvent( States.N5Stars );
		}

		public void IndicationStates_Empty()
		{
			_indicationStates.StateMachine.SendEvent( States.Empty );
		}

		public void IndicationStates_New()
		{
			// SetInitTutorialIndicationState sends "group{n}" events to this same node, and those
			// names are not among these constants.
			_indicationStates.StateMachine.SendEvent( States.New );
		}

		public void IndicationStates_Multiplier()
		{
			_indicationStates.StateMachine.SendEvent( States.Multiplier );
		}

		public void BadgeNew_Init()
		{
			_badgeNew.StateMachine.SendEvent( States.Init );
		}

		public void BadgeNew_Idle()
		{
			_badgeNew.StateMachine.SendEvent( States.Idle );
		}

		public void NextBtn7_Up()
		{
			_nextBtn7.StateMachine.SendEvent( States.Up );
		}

		public void NextBtn8_Up()
		{
			_nextBtn8.StateMachine.SendEvent( States.Up );
		}

		public void TransitionSound_SoundStop()
		{
			_transitionSound.StateMachine.SendEvent( States.SoundStop );
		}

		public void TransitionSound_SoundPlay()
		{
			// SwipeTableOnPageChanged calls this on left and right page changes.
			_transitionSound.StateMachine.SendEvent( States.SoundPlay );
		}
	}
}
