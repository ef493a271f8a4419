/*
 * Overrides the hooks of BaseAlbumPotPopup to drive a chest popup built from the scene object
 * named in the DynamicSceneResource attribute. Base-class hooks get back specific holder and text
 * nodes from the partial part. Setters either write text or send string events to scene state
 * machines. Arrow navigation and the summary table are wired in InitSummaryScroll, and
 * SetButtonState picks which close path the main button takes, each one wrapping Close with a
 * ChestCloseResult action. Walkthrough steps are exposed as an ordered list of async actions that
 * post events to the walkthrough state node.
 */
namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.ChestPopup
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon;
	using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup;
	using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Helpers;
	using ZALVETIA.Common.UI.UserInterface.WalkthroughCommon;
	using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
	using Monosyne;
	using Monosyne.Components;
	using Monosyne.Events;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Monosyne.Utils;
	using Slots.Common;
	using Slots.Common.API.Model.Collectibles;
	using Slots.Common.Scene.Resources;
	using Slots.Common.Utils;

	[ DynamicSceneResource( "{RomanRiddle}/PotPopup/scene.object" ) ]
	public partial class DynamicChestPopup : BaseAlbumPotPopup, IDynamicAssetsAcceptable, IWalkthroughActionsProvider
	{
		public DynamicChestPopup( ContainerNode node,
			CollectibleChestPageFactory pageFactory )
			: base( node, pageFactory )
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Any filters the base set up are dropped, so the "popupOpened" event from the popup
			// animation node is the only one handled here, and it raises OpenAnimationFinished.
			_popupAnimStates.EventFilters.Clear();
			_popupAnimStates.EventFilters.Add( new EventFilterByEventName( "popupOpened", () => OpenAnimationFinished.Invoke() ) );
		}

		protected override void InitializeButtons()
		{
			// Only the fake button is set up at this point. The arrow and main button handlers are
			// attached later, by InitSummaryScroll and SetButtonState.
			_fakeBtn.AcceptAllTouchEvent();
		}

		protected override ContainerNode GetPotHolder()
		{
			return _potHolder;
		}

		protected override ContainerNode GetItemImageBounds()
		{
			return _itemImageBounds;
		}

		protected override ContainerNode GetAnimationHolder()
		{
			return _animationHolder;
		}

		protected override BitmapTextNode GetSparesBalanceText()
		{
			return _sparesTxtsparesTxt;
		}

		protected override void EnableNextButton()
		{
			// The next arrow is enabled by moving its button to the "up" state and disabled by
			// moving it to "inactive".
			ArrowRightContainerarrow_Up();
		}

		protected override void DisableNextButton()
		{
			ArrowRightContainerarrow_Inactive();
		}

		protected override void EnablePreviousButton()
		{
			ArrowLeftContainerarrow_Up();
		}

		protected override void DisablePreviousButton()
		{
			ArrowLeftContainerarrow_Inactive();
		}

		protected override void SwipeTableOnPageChanged( PageChangedDirection direction )
		{
			// Only left and right page changes play the transition sound. Any other direction
			// value falls through silently.
			switch ( direction )
			{
				case PageChangedDirection.Left:
				case PageChangedDirection.Right:
				{
					TransitionSound_SoundPlay();
					break;
				}
			}
		}

		public override void ShowSummaryArrows()
		{
			ArrowLeftContainer_Show();
			ArrowRightContainer_Show();
		}

		public override void SetCardsCount( int value )
		{
			_moreItemsitemsTxt.TextRenderer.Text = value.ToString();
		}

		public override void SetChestTitle( string name )
		{
			_titleChestField.TextRenderer.Text = name;
		}

		public override void SetWalkthroughtItemName( string name )
		{
			_itemsName.TextRenderer.Text = name;
		}

		public override void ShowTutorial()
		{
			IsTutorialPot = true;
		}

		public override void InitSummaryScroll( int summaryPageCount )
		{
			// The handlers are added with +=, so each call subscribes them again. Call this once
			// per popup.
			_arrowRightContainerarrow.Clicked += ClickNextButton;
			_arrowLeftContainerarrow.Clicked += ClickPreviousButton;

			// The rewind behaviour gets the page count, so navigation is limited to
			// summaryPageCount pages.
			ScrollControlsBehaviorAggregator navigationBehavior = new ScrollControlsBehaviorAggregator( new RewindOneNavigationBehavior( this, summaryPageCount ) );

			// The table takes the size of the whole popup's bounding rect and is built inside the
			// items page placeholder, which sits under the items mask.
			CreateTable< object, AlbumPotSummaryUiControl >( navigationBehavior, _scenePotPopup.BoundingRect.Size(), _itemsPagePlaceholder, summaryPageCount );
		}

		public override void SetStarBalance( int starBalance )
		{
			_sparesTxtsparesTxt.TextRenderer.Text = starBalance.ToCommaSeparatedString();
		}

		public override void SetButtonState( ChestType chestState )
		{
			// Star conversion and scratch card rewards close with the default result. Both bingo
			// cases close with their own action and hide the close button, so the main button is
			// the only exit. Every other chest type closes with OpenItemLocation. The handlers are
			// added with +=, so calling this more than once adds more handlers.
			switch ( chestState )
			{
				case ChestType.StarsConvertion:
				{
					_mainBtn.Clicked += Close;
					break;
				}
				case ChestType.ScratchCardReward:
				{
					_mainBtn.Clicked += Close;
					break;
				}
				case ChestType.BingoBoardAvailable:
				{
					_mainBtn.Clicked += CloseWithOpenBingoBoardAction;
					DisableCloseButton();
					break;
				}
				case ChestType.BingoBoardPrizeUpdate:
				{
					_mainBtn.Clicked += CloseWithUpgradeBingoBoardReward;
					DisableCloseButton();
					break;
				}
				default:
				{
					_mainBtn.Clicked += CloseWithOpenItemLocationAction;
					break;
				}
			}
		}

		public override void SetChestTitleIcon( Slots.Common.Models.WebImageNode openedChestIcon )
		{
			// The holder's current child is removed immediately and replaced by the icon, placed
			// at the default (zero) offset.
			_titleChestHolder.SetSingleChild( openedChestIcon, ComponentRemoveMode.Immediate, default( Vector2D ) );
		}

		public override void SetInitTutorialIndicationState( int groupState )
		{
			// The event name is built from the number; for example, groupState 2 sends "group2".
			_indicationStates.StateMachine.SendEvent( new ParamEvent< string >( string.Format( "group{0}", groupState ) ) );
		}

		public override void SetRareness( int starCount )
		{
			// A starCount of 3 sends "3_stars", which equals States.N3Stars. Counts outside 1–5
			// produce names that have no matching constant.
			_stars.StateMachine.SendEvent( new ParamEvent< string >( string.Format( "{0}_stars", starCount ) ) );
		}

		public override void SetPotSource( CollectiblesTriggerType triggerType )
		{
			_chestSourceText.TextRenderer.Text = CollectiblesChestSourceIndicationHelper.GetTriggerTypeName( triggerType );
		}

		public override void ShowMoreItems()
		{
			MoreItems_Show();
		}

		public override void SparesAnimationRight()
		{
			SparesAnimationStates_Right();
		}

		public override void SparesAnimationMiddle()
		{
			SparesAnimationStates_Middle();
		}

		public override void SparesAnimationPhoenix()
		{
			SparesAnimationStates_Phoenix();
		}

		public override void SparesAnimationShow()
		{
			SparesStarAnimation_Show();
		}

		public override void ShowCollapseChestCheckbox()
		{
			CheckboxStates_Active();
		}

		public override void SetCollapseChestCheckboxState( bool state )
		{
			_popupToggle.Checked = state;
		}

		public override bool CheckForCollapseOptionChecked()
		{
			return _popupToggle.Checked;
		}

		public override void DisableCloseButton()
		{
			// The close button is hidden rather than disabled, so it neither shows nor takes taps.
			_closeBtn.Hidden = true;
		}

		public override void OpenExpandedChest()
		{
			PopupAnimStates_ShortPopups();
		}

		private void CloseWithOpenBingoBoardAction()
		{
			Close( new ChestCloseResult { CloseAction = ChestCloseAction.OpenBingoBoard }
			);
		}

		private void CloseWithUpgradeBingoBoardReward()
		{
			Close( new ChestCloseResult { CloseAction = ChestCloseAction.UpgradeBingoBoardReward }
			);
		}

		private void CloseWithOpenItemLocationAction()
		{
			Close( new ChestCloseResult { CloseAction = ChestCloseAction.OpenItemLocation }
			);
		}

		/// <summary>
		/// The three walkthrough steps post, in order, Page7Show, Page7Hide and Page8Hide, and each
		/// task finishes when the state machine handles the posted event or the token cancels it.
		/// </summary>
		private Task ShowFirstWalkthroughPage( CancellationToken cancellationToken )
		{
			return _walkthroughStates.PostStateMachineEventAsync( States.Page7Show, cancellationToken );
		}

		private Task ShowSecondWalkthroughPage( CancellationToken cancellationToken )
		{
			return _walkthroughStates.PostStateMachineEventAsync( States.Page7Hide, cancellationToken );
		}

		private Task ShowThirdWalkthroughPage( CancellationToken cancellationToken )
		{
			return _walkthroughStates.PostStateMachineEventAsync( States.Page8Hide, cancellationToken );
		}

		/// <summary>
		/// A new list is built on each read. Its order is the order in which the walkthrough runs
		/// the steps.
		/// </summary>
		public List< Func< CancellationToken, Task > > WalkthroughActions => new List< Func< CancellationToken, Task > > { ShowFirstWalkthroughPage, ShowSecondWalkthroughPage, ShowThirdWalkthroughPage
			};

		/// <summary>
		/// This is the same node that SetChestTitleIcon fills.
		/// </summary>
		protected override ContainerNode TitleChestHolder
		{
			get { return _titleChestHolder; }
		}

		/// <summary>
		/// These holders are exposed so outside code can place dynamic content into the popup's
		/// regions.
		/// </summary>
		public ContainerNode PowerItemWalkthroughHolder
		{
			get { return _walkthroughPowerItemHolder; }
		}

		public ContainerNode BackgroundHolder
		{
			get { return _bgHolder; }
		}

		public ContainerNode BorderHolder
		{
			get { return _bottomBorderHolder; }
		}

		public ContainerNode ButtonHolder
		{
			get { return _buttonHolder; }
		}

		public ContainerNode FlagHolder
		{
			get { return _flagHolder; }
		}
	}
}
