/*
 * Drives the extra-set chest popup. It finds its scene nodes by id, pages through up to five cards
 * per page, and turns arrow, swipe and main-button input into events or a close result.
 * OnInitialize builds the per-count layouts from the node fields, so it needs InitializeComponents
 * to have filled them first. Each ShowPageAsync call hides pagination and arrows, plays the outro
 * of the current layout, re-parents the new cards into the holders of the layout that matches
 * their count, plays that layout's intro, and then restores bullets and arrows. Close settles the
 * result, waits for any outro function and then hands over to the base close. The many small
 * helpers each send one named event to one node's state machine, either fire-and-forget or as an
 * awaitable task.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup;
using ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ExtraSet
{
	/// <summary>
	/// The scene file named here must contain every node id that InitializeComponents looks up,
	/// since each lookup result is stored and used later without a null check.
	/// </summary>
	[SceneResource("GenericAlbum/ExtraSetChestPopup/scene.object", AsyncStates.UILevel)]
	public class ExtraSetChestPopup : GenericAlbumChestPopupBase, IGenericAlbumChestPopup, IChestPopupWithSpares
	{
		#region Fields

		/// <summary>
		/// Set true in OnInitialize and cleared the first time
		/// HideSpecialCardEffectsOnFirstTransition runs its body. This means the glow, rays and
		/// page-state events are sent at most once per initialization.
		/// </summary>
		bool _isFirstTransition;
		/// <summary>
		/// Set by SetExtraSetCompleted. When true, Close replaces whatever close action it was
		/// given with OpenArchiveExtraSet.
		/// </summary>
		bool _isSetCompleted;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Forwards subscriptions straight to the right arrow button's Clicked. Adding a handler
		/// before InitializeComponents has assigned _arrowRightContainerarrow would therefore
		/// dereference null.
		/// </summary>
		public event Action NextClicked
		{
			add => ((AbstractButtonNode) _arrowRightContainerarrow).Clicked += value;
			remove => ((AbstractButtonNode) _arrowRightContainerarrow).Clicked -= value;
		}

		/// <summary>
		/// Same forwarding as NextClicked, but to the left arrow button, with the same need for the
		/// field to be assigned first.
		/// </summary>
		public event Action PreviousClicked
		{
			add => ((AbstractButtonNode) _arrowLeftContainerarrow).Clicked += value;
			remove => ((AbstractButtonNode) _arrowLeftContainerarrow).Clicked -= value;
		}

		/// <summary>
		/// Raw touch events from the swipe area pass through unfiltered. Nothing in this class
		/// turns them into a page direction.
		/// </summary>
		public event Action<WidgetNode, AbstractTouchEvent> SwipeAreaTouchEvent
		{
			add => _swipeArea.TouchEvent += value;
			remove => _swipeArea.TouchEvent -= value;
		}

		/// <summary>
		/// Raised only by the popupOpened event filter that OnInitialize installs on the popup
		/// node.
		/// </summary>
		public event Action OpenAnimationFinished;


		/// <summary>
		/// These accessors let callers place their own nodes into the scene. DeckHolder exposes a
		/// RenderStatesNode through its ContainerNode base type.
		/// </summary>
		public ContainerNode ButtonHolder => _normalBtnHolder;
		public ContainerNode DeckHolder => _deckFullHolder;
		public ContainerNode DeckBottomHolder => _deckBottomHolder;
		public ContainerNode DeckTopHolder => _deckTopHolder;
		public ContainerNode SpecialCardHolder => _cardHolder;
		public ContainerNode SparesAnimationHolder => _animationHolder;
		/// <summary>
		/// Gives direct access to the same text node that SetStarBalance writes to, so a write
		/// through either path replaces the other.
		/// </summary>
		public BitmapTextNode SparesBalanceText => _sparesTxtsparesTxt;

		#endregion Properties

		#region Constructors

		public ExtraSetChestPopup(ContainerNode node) : base(node)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Must run after the animation and holder fields are assigned, because the PageStates
			// entries capture the node references the fields hold at this moment.
			InitializePageStates();

			// The main button always asks to open the extra-set archive. Close may still await an
			// outro before it passes this result on.
			_mainBtn.Clicked += () => Close(new ChestCloseResult
			{
				CloseAction = ChestCloseAction.OpenArchiveExtraSet
			});

			// Clearing first drops every filter already attached to the popup node. Re-running
			// OnInitialize therefore leaves exactly one popupOpened filter instead of stacking
			// handlers that would raise OpenAnimationFinished more than once.
			_popupAnimStates.EventFilters.Clear();
			_popupAnimStates.EventFilters.Add(new EventFilterByEventName("popupOpened", () => { OpenAnimationFinished?.Invoke(); }));

			// Re-armed on each initialization, so the one-time effect outro can run again after
			// the popup is set up anew.
			_isFirstTransition = true;
		}

		void InitializePageStates()
		{
			// Keys are card counts from 1 to 5. Each entry pairs the method that switches
			// quantity_items to that count, the animation node for that layout, and its item
			// holders in slot order, so each list length equals its key. ShowPageAsync rejects any
			// count that is not a key.
			PageStatesByCardsCount = new Dictionary<int, PageStates>
			{
				[1] = new PageStates(QuantityItems_1card, _animation_1, new List<ContainerNode> { _animation_1ItemHolder1 }),
				[2] = new PageStates(QuantityItems_2card, _animation_2, new List<ContainerNode> { _animation_2ItemHolder1, _animation_2ItemHolder2 }),
				[3] = new PageStates(QuantityItems_3card, _animation_3, new List<ContainerNode> { _animation_3ItemHolder1, _animation_3ItemHolder2, _animation_3ItemHolder3 }),
				[4] = new PageStates(QuantityItems_4card, _animation_4, new List<ContainerNode> { _animation_4ItemHolder1, _animation_4ItemHolder2, _animation_4ItemHolder3, _animation_4ItemHolder4 }),
				[5] = new PageStates(QuantityItems_5card, _animation_5, new List<ContainerNode> { _animation_5ItemHolder1, _animation_5ItemHolder2, _animation_5ItemHolder3, _animation_5ItemHolder4, _itemHolder5 })
			};

			// Bullet layouts are defined here only for two and three pages, each listing its
			// per-page methods in page order. ShowPageBullets receives the page count when a page
			// is shown.
			PageBulletStates = new Dictionary<int, PageBulletsStates>
			{
				[2] = new PageBulletsStates(Pagination_2pages, new List<Action> { Pages2_Page1, Pages2_Page2 }),

				[3] = new PageBulletsStates(Pagination_3pages, new List<Action> { Pages3_Page1, Pages3_Page2, Pages3_Page3 })
			};
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Replaces the visible cards with a new set, one set-parent action per card. Each action
		/// is handed the holder node for its slot and should attach its card there. For example,
		/// three actions with pageIndex 1 and pagesCount 3 play the previous layout's outro, fill
		/// the three holders of animation_3, play its intro, show the bullets and enable both
		/// arrows.
		/// </summary>
		public async Task ShowPageAsync(int pageIndex, int pagesCount, List<Action<ContainerNode>> setParentActions, CancellationToken token)
		{
			// Null or empty actions give a count of 0, and counts above 5 are not keys either. In
			// both cases the call returns without hiding or changing anything.
			if (!PageStatesByCardsCount.ContainsKey(setParentActions?.Count ?? 0))
				return;

			// Pagination, arrows and the one-time card effects are hidden before the first await,
			// so they stay hidden for the whole transition.
			HidePageBullets();
			HidePageArrows();
			HideSpecialCardEffectsOnFirstTransition();

			// VisibleCardsCount may hold a value with no layout, such as 0 before any page was
			// shown, and then there is no outro to play. Awaiting the outro lets the old layout
			// leave before any holders are filled. If an await throws, nothing after it runs, so
			// bullets and arrows stay hidden.
			if (PageStatesByCardsCount.ContainsKey(VisibleCardsCount))
				await PageStatesByCardsCount[VisibleCardsCount].CardsAnimationNode.PostStateMachineEventAsync(States.Outro, token).WithCancellation(token);

			// Updated before the new intro starts, so the next call plays this layout's outro even
			// if this intro is interrupted.
			VisibleCardsCount = setParentActions.Count;
			var currentPageStates = PageStatesByCardsCount[VisibleCardsCount];

			// By construction of the dictionary the holder count equals the action count, so the
			// break only matters if the two ever differ.
			for (int i = 0; i < currentPageStates.CardsHolders.Count; i++)
			{
				if (i >= setParentActions.Count)
					break;

				setParentActions[i].Invoke(currentPageStates.CardsHolders[i]);
			}

			// Tells quantity_items which count layout to show before that layout's intro starts.
			// For example, a count of 3 sends the 3card event.
			currentPageStates.SetCardsCountAction();
			await currentPageStates.CardsAnimationNode.PostStateMachineEventAsync(States.Intro, token).WithCancellation(token);

			// Bullets are restored for every valid page count, but arrows appear only when there
			// is more than one page. A single-page set therefore shows no arrows at all.
			ShowPageBullets(pageIndex, pagesCount);

			if (pagesCount > 1)
				ShowPageArrows(pageIndex, pagesCount);
		}

		/// <summary>
		/// Sends the outro events for the background glow and back rays and switches the card pages
		/// to the quantity layout. It does this only once, on the first page change that finds a
		/// layout already shown, meaning VisibleCardsCount is positive.
		/// </summary>
		void HideSpecialCardEffectsOnFirstTransition()
		{
			if (VisibleCardsCount <= 0 || !_isFirstTransition)
				return;

			_isFirstTransition = false;

			CardBackgroundGlow_OutroBackgroundGlow();
			CardBackRays_OutroBackRays();
			CardPagesStates_QuantityItems();
		}

		void HidePageBullets()
		{
			Pagination_Default();
		}

		/// <summary>
		/// Shows both arrows, then sets each to up or inactive by position. With pagesCount 3, page
		/// 0 makes left inactive and right up, page 1 makes both up, and page 2 makes right
		/// inactive.
		/// </summary>
		void ShowPageArrows(int pageIndex, int pagesCount)
		{
			ArrowLeftContainer_Show();
			ArrowRightContainer_Show();

			SetPreviousStateEnabled(pageIndex > 0);
			SetNextStateEnabled(pageIndex < pagesCount - 1);
		}

		void HidePageArrows()
		{
			ArrowLeftContainer_Hide();
			ArrowRightContainer_Hide();
		}

		/// <summary>
		/// Up is the usable arrow state and inactive the disabled one. Paging sets no other arrow
		/// state.
		/// </summary>
		void SetNextStateEnabled(bool isEnabled)
		{
			if (isEnabled)
			{
				ArrowRightContainerarrow_Up();
				return;
			}

			ArrowRightContainerarrow_Inactive();
		}

		void SetPreviousStateEnabled(bool isEnabled)
		{
			if (isEnabled)
			{
				ArrowLeftContainerarrow_Up();
				return;
			}

			ArrowLeftContainerarrow_Inactive();
		}

		/// <summary>
		/// Returns the awaitable form of the popup outro, unlike PopupAnimStates_Outro, which sends
		/// the same event without waiting.
		/// </summary>
		public Task PlayOutroAsync(CancellationToken token)
		{
			return _popupAnimStates.PostStateMachineEventAsync(States.Outro, token);
		}

		public void PlayDefaultIntro()
		{
			PopupAnimStates_Intro();
		}

		/// <summary>
		/// Sends intro110 instead of intro to the same popup node. Like PlayDefaultIntro, it does
		/// not wait for the transition.
		/// </summary>
		public void PlaySupremeDeckIntro()
		{
			PopupAnimStates_Intro110();
		}

		/// <summary>
		/// The spares helpers that have a body map to one event each: show on the star animation,
		/// middle on the spares animation states.
		/// </summary>
		public void SparesAnimationShow()
		{
			SparesStarAnimation_Show();
		}

		public void SparesAnimationPhoenix()
		{
			// No implementation for ExtraSetChestPopup
		}

		public void SparesAnimationMiddle()
		{
			SparesAnimationStates_Middle();
		}

		public void SparesAnimationRight()
		{
			// No implementation for ExtraSetChestPopup
		}

		/// <summary>
		/// Replaces the whole text with the comma-separated form of the given balance.
		/// </summary>
		public void SetStarBalance(int starBalance)
		{
			_sparesTxtsparesTxt.TextRenderer.Text = starBalance.ToCommaSeparatedString();
		}

		/// <summary>
		/// The flag is only stored here and takes effect when Close runs, so it must be set before
		/// the popup is closed.
		/// </summary>
		public void SetExtraSetCompleted(bool isSetCompleted)
		{
			_isSetCompleted = isSetCompleted;
		}

		/// <summary>
		/// Switches the main button holder to its error state. ButtonHolder_NormalBtn or its async
		/// form switches it back.
		/// </summary>
		public void SetButtonFallbackState()
		{
			ButtonHolder_ErrorBtn();
		}

		#endregion Methods

		#region States

		/// <summary>
		/// Names of the state-machine events used by this popup's nodes. The helper methods below
		/// send string literals with the same text rather than these constants, so changing a value
		/// here does not change what they send. Inside this class only ShowPageAsync and
		/// PlayOutroAsync read these constants.
		/// </summary>
		public static class States
		{
			#region Fields

			public const string Intro = "intro";
			public const string Intro110 = "intro110";
			public const string Static = "static";
			public const string Outro = "outro";
			public const string Default = "default";
			public const string IntroBackRays = "introBackRays";
			public const string OutroBackRays = "outroBackRays";
			public const string IntroBackgroundGlow = "introBackgroundGlow";
			public const string OutroBackgroundGlow = "outroBackgroundGlow";
			public const string LegendaryCard = "legendaryCard";
			public const string QuantityItems = "quantity_items";
			public const string StaticCard = "staticCard";
			public const string OutroDefaultCard = "outroDefaultCard";
			public const string N1card = "1card";
			public const string N2card = "2card";
			public const string N3card = "3card";
			public const string N4card = "4card";
			public const string N5card = "5card";
			public const string N2pages = "2pages";
			public const string N3pages = "3pages";
			public const string Page1 = "page1";
			public const string Page2 = "page2";
			public const string Page3 = "page3";
			public const string Empty = "empty";
			public const string Middle = "middle";
			public const string Hide = "hide";
			public const string Show = "show";
			public const string Up = "up";
			public const string NormalBtn = "normalBtn";
			public const string ErrorBtn = "errorBtn";
			public const string Inactive = "inactive";
			public const string HideAnim = "hideAnim";
			public const string ShowAnim = "showAnim";
			public const string IntroTitle = "introTitle";
			public const string StaticTitle = "staticTitle";

			#endregion Fields
		}

		/// <summary>
		/// Shared logger that Close uses to report failures.
		/// </summary>
		static readonly Logger Log = LogManager.Default.GetLogger(nameof(ExtraSetChestPopup));

		#endregion States

		/// <summary>
		/// Declared async void, so no caller can await this method or observe its errors, and every
		/// failure must be handled inside it.
		/// </summary>
		public override async void Close(ChestCloseResult result)
		{
			try
			{
				// A null result becomes a fresh one with no close action, so the following lines
				// can always assign to it.
				if (result == null)
				{
					result = new ChestCloseResult
					{
						CloseAction = ChestCloseAction.None
					};
				}

				// Completion overrides any action passed in, including the None set above. The
				// caller's result object is changed in place.
				if (_isSetCompleted)
				{
					result.CloseAction = ChestCloseAction.OpenArchiveExtraSet;
				}

				// When an outro function is supplied, it finishes before the base close runs. If
				// it throws or is cancelled, base.Close is skipped and this call leaves the popup
				// open.
				if (OutroAnimationFunc != null)
					await OutroAnimationFunc();

				base.Close(result);
			}
			catch (OperationCanceledException)
			{
				// pass
			}
			catch (Exception e)
			{
				// Any other error is logged and swallowed, which also leaves the popup open.
				Log.Error("Exception thrown while closing ExtraSetChestPopup.", e);
			}
		}


		// popupAnimStates
		public void PopupAnimStates_Intro()
		{
			// Each of these helpers sends one event and returns at once without waiting for the
			// transition. The _Async variants near the end post the same events and return a task
			// instead.
			_popupAnimStates.StateMachine.SendEvent("intro");
		}

		public void PopupAnimStates_Intro110()
		{
			_popupAnimStates.StateMachine.SendEvent("intro110");
		}

		public void PopupAnimStates_Static()
		{
			_popupAnimStates.StateMachine.SendEvent("static");
		}

		public void PopupAnimStates_Outro()
		{
			_popupAnimStates.StateMachine.SendEvent("outro");
		}

		public void PopupAnimStates_Default()
		{
			_popupAnimStates.StateMachine.SendEvent("default");
		}

		// popupAnimStates
		public void CardBackRays_IntroBackRays()
		{
			// The back-rays and glow outro events are what HideSpecialCardEffectsOnFirstTransition
			// sends on the first page change.
			_cardBackRays.StateMachine.SendEvent("introBackRays");
		}

		public void CardBackRays_OutroBackRays()
		{
			_cardBackRays.StateMachine.SendEvent("outroBackRays");
		}

		// popupAnimStates
		public void CardBackgroundGlow_IntroBackgroundGlow()
		{
			_cardBackgroundGlow.StateMachine.SendEvent("introBackgroundGlow");
		}

		public void CardBackgroundGlow_OutroBackgroundGlow()
		{
			_cardBackgroundGlow.StateMachine.SendEvent("outroBackgroundGlow");
		}

		// popupAnimStates
		public void CardPagesStates_LegendaryCard()
		{
			_cardPagesStates.StateMachine.SendEvent("legendaryCard");
		}

		public void CardPagesStates_QuantityItems()
		{
			// The quantity_items event switches the card pages to the multi-card layout used by
			// paging.
			_cardPagesStates.StateMachine.SendEvent("quantity_items");
		}

		// popupAnimStates
		public void CardAnimStates_StaticCard()
		{
			_cardAnimStates.StateMachine.SendEvent("staticCard");
		}

		public void CardAnimStates_OutroDefaultCard()
		{
			_cardAnimStates.StateMachine.SendEvent("outroDefaultCard");
		}

		// popupAnimStates
		public void QuantityItems_1card()
		{
			// Each count event is the SetCardsCountAction stored for that key in
			// PageStatesByCardsCount.
			_quantity_items.StateMachine.SendEvent("1card");
		}

		public void QuantityItems_2card()
		{
			_quantity_items.StateMachine.SendEvent("2card");
		}

		public void QuantityItems_3card()
		{
			_quantity_items.StateMachine.SendEvent("3card");
		}

		public void QuantityItems_4card()
		{
			_quantity_items.StateMachine.SendEvent("4card");
		}

		public void QuantityItems_5card()
		{
			_quantity_items.StateMachine.SendEvent("5card");
		}

		// popupAnimStates
		public void Animation1_Default()
		{
			// The five animation nodes are the per-count card layouts. ShowPageAsync drives their
			// intro and outro through the PageStates entries.
			_animation_1.StateMachine.SendEvent("default");
		}

		public void Animation1_Intro()
		{
			_animation_1.StateMachine.SendEvent("intro");
		}

		public void Animation1_Outro()
		{
			_animation_1.StateMachine.SendEvent("outro");
		}

		public void Animation2_Default()
		{
			_animation_2.StateMachine.SendEvent("default");
		}

		public void Animation2_Intro()
		{
			_animation_2.StateMachine.SendEvent("intro");
		}

		public void Animation2_Outro()
		{
			_animation_2.StateMachine.SendEvent("outro");
		}

		public void Animation3_Default()
		{
			_animation_3.StateMachine.SendEvent("default");
		}

		public void Animation3_Intro()
		{
			_animation_3.StateMachine.SendEvent("intro");
		}

		public void Animation3_Outro()
		{
			_animation_3.StateMachine.SendEvent("outro");
		}

		public void Animation4_Default()
		{
			_animation_4.StateMachine.SendEvent("default");
		}

		public void Animation4_Intro()
		{
			_animation_4.StateMachine.SendEvent("intro");
		}

		public void Animation4_Outro()
		{
			_animation_4.StateMachine.SendEvent("outro");
		}

		public void Animation5_Default()
		{
			_animation_5.StateMachine.SendEvent("default");
		}

		public void Animation5_Intro()
		{
			_animation_5.StateMachine.SendEvent("intro");
		}

		public void Animation5_Outro()
		{
			_animation_5.StateMachine.SendEvent("outro");
		}

		// popupAnimStates
		public void Pagination_Default()
		{
			// This default event is what HidePageBullets sends to clear the bullets before a page
			// change.
			_pagination.StateMachine.SendEvent("default");
		}

		public void Pagination_2pages()
		{
			_pagination.StateMachine.SendEvent("2pages");
		}

		public void Pagination_3pages()
		{
			_pagination.StateMachine.SendEvent("3pages");
		}

		/// <summary>
		/// pages2 and pages3 each mark the current page on their own node. PageBulletStates lists
		/// these methods in page order, starting with page one at index 0.
		/// </summary>
		public void Pages2_Page1()
		{
			_pages2.StateMachine.SendEvent("page1");
		}

		public void Pages2_Page2()
		{
			_pages2.StateMachine.SendEvent("page2");
		}

		public void Pages3_Page1()
		{
			_pages3.StateMachine.SendEvent("page1");
		}

		public void Pages3_Page2()
		{
			_pages3.StateMachine.SendEvent("page2");
		}

		public void Pages3_Page3()
		{
			_pages3.StateMachine.SendEvent("page3");
		}

		// popupAnimStates
		public void SparesAnimationStates_Empty()
		{
			_sparesAnimationStates.StateMachine.SendEvent("empty");
		}

		public void SparesAnimationStates_Middle()
		{
			_sparesAnimationStates.StateMachine.SendEvent("middle");
		}

		// popupAnimStates
		public void SparesStarAnimation_Hide()
		{
			_sparesStarAnimation.StateMachine.SendEvent("hide");
		}

		public void SparesStarAnimation_Show()
		{
			_sparesStarAnimation.StateMachine.SendEvent("show");
		}

		// popupAnimStates
		public void MainBtn_Up()
		{
			_mainBtn.StateMachine.SendEvent("up");
		}

		// MainBtn
		public void ButtonHolder_NormalBtn()
		{
			// ButtonHolder_ErrorBtn is reached through SetButtonFallbackState; normalBtn returns
			// the holder to its normal look.
			_buttonHolder.StateMachine.SendEvent("normalBtn");
		}

		public void ButtonHolder_ErrorBtn()
		{
			_buttonHolder.StateMachine.SendEvent("errorBtn");
		}

		// popupAnimStates
		public void ArrowRightContainer_Hide()
		{
			_arrowRightContainer.StateMachine.SendEvent("hide");
		}

		public void ArrowRightContainer_Show()
		{
			_arrowRightContainer.StateMachine.SendEvent("show");
		}

		// ArrowRightContainer
		public void ArrowRightContainerarrow_Up()
		{
			((ControlNode) _arrowRightContainerarrow).StateMachine.SendEvent("up");
		}

		/// <summary>
		/// The arrow is stored as a ButtonNode but cast to ControlNode to reach its state machine.
		/// The same node's Clicked backs NextClicked.
		/// </summary>
		public void ArrowRightContainerarrow_Inactive()
		{
			((ControlNode) _arrowRightContainerarrow).StateMachine.SendEvent("inactive");
		}

		// ArrowRightContainer
		public void ArrowRightContainerarrowAnimation_HideAnim()
		{
			// The arrow animation nodes are separate children of each arrow container and are not
			// touched by paging.
			_arrowRightContainerarrowAnimation.StateMachine.SendEvent("hideAnim");
		}

		public void ArrowRightContainerarrowAnimation_ShowAnim()
		{
			_arrowRightContainerarrowAnimation.StateMachine.SendEvent("showAnim");
		}

		// popupAnimStates
		public void ArrowLeftContainer_Hide()
		{
			_arrowLeftContainer.StateMachine.SendEvent("hide");
		}

		public void ArrowLeftContainer_Show()
		{
			_arrowLeftContainer.StateMachine.SendEvent("show");
		}

		// ArrowLeftContainer
		public void ArrowLeftContainerarrow_Up()
		{
			((ControlNode) _arrowLeftContainerarrow).StateMachine.SendEvent("up");
		}

		/// <summary>
		/// Mirrors the right-arrow inactive helper. SetPreviousStateEnabled sends this on the first
		/// page.
		/// </summary>
		public void ArrowLeftContainerarrow_Inactive()
		{
			((ControlNode) _arrowLeftContainerarrow).StateMachine.SendEvent("inactive");
		}

		// ArrowLeftContainer
		public void ArrowLeftContainerarrowAnimation_HideAnim()
		{
			_arrowLeftContainerarrowAnimation.StateMachine.SendEvent("hideAnim");
		}

		public void ArrowLeftContainerarrowAnimation_ShowAnim()
		{
			_arrowLeftContainerarrowAnimation.StateMachine.SendEvent("showAnim");
		}

		// popupAnimStates
		public void TitleLegendaryStates_IntroTitle()
		{
			// The legendary title has intro, static and outro events, each also available in an
			// awaitable form below.
			_titleLegendaryStates.StateMachine.SendEvent("introTitle");
		}

		public void TitleLegendaryStates_StaticTitle()
		{
			_titleLegendaryStates.StateMachine.SendEvent("staticTitle");
		}

		public void TitleLegendaryStates_Outro()
		{
			_titleLegendaryStates.StateMachine.SendEvent("outro");
		}

		// popupAnimStates
		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent("up");
		}

		/// <summary>
		/// Resolves every node by id, with each lookup scoped to a parent found earlier, so the
		/// order matters: a child is searched only after its parent field is set. Both arrow
		/// containers hold children named arrow and arrowAnimation, and the animation nodes reuse
		/// ItemHolder ids, so each search starts at the specific container.
		/// </summary>
		protected override void InitializeComponents()
		{
			_popupAnimStates = _sceneObject.FindById<ControlNode>("popupAnimStates");
			_swipeArea = _sceneObject.FindById<WidgetNode>("swipeArea");

			_cardBackRays = _popupAnimStates.FindById<ControlNode>("cardBackRays");
			_cardBackgroundGlow = _popupAnimStates.FindById<ControlNode>("CardBackgroundGlow");
			_cardPagesStates = _popupAnimStates.FindById<ControlNode>("cardPagesStates");
			_deckTopHolder = _popupAnimStates.FindById<ContainerNode>("deckTopHolder");
			_deckBottomHolder = _popupAnimStates.FindById<ContainerNode>("deckBottomHolder");
			_deckFullHolder = _popupAnimStates.FindById<RenderStatesNode>("deckFullHolder");
			_pagination = _popupAnimStates.FindById<ControlNode>("pagination");
			_eliteRibbon = _popupAnimStates.FindById<ContainerNode>("eliteRibbon");
			_sparesTxt = _popupAnimStates.FindById<ContainerNode>("sparesTxt");
			_sparesAnimationStates = _popupAnimStates.FindById<ControlNode>("sparesAnimationStates");
			_sparesStarAnimation = _popupAnimStates.FindById<ControlNode>("sparesStarAnimation");
			_mainBtn = _popupAnimStates.FindById<ButtonNode>("MainBtn");
			_arrowRightContainer = _popupAnimStates.FindById<ControlNode>("arrowRightContainer");
			_arrowLeftContainer = _popupAnimStates.FindById<ControlNode>("arrowLeftContainer");
			_titleLegendaryStates = _popupAnimStates.FindById<ControlNode>("TitleLegendaryStates");
			_closeBtn = _popupAnimStates.FindById<ButtonNode>("CloseBtn");
			_cardAnimStates = _cardPagesStates.FindById<ControlNode>("cardAnimStates");
			_quantity_items = _cardPagesStates.FindById<ControlNode>("quantity_items");
			_pages2 = _pagination.FindById<ControlNode>("pages2");
			_pages3 = _pagination.FindById<ControlNode>("pages3");
			_sparesTxtsparesTxt = _sparesTxt.FindById<BitmapTextNode>("sparesTxt");
			_animationHolder = _sparesAnimationStates.FindById<ContainerNode>("animationHolder");
			_buttonHolder = _mainBtn.FindById<ControlNode>("ButtonHolder");
			_arrowRightContainerarrow = _arrowRightContainer.FindById<ButtonNode>("arrow");
			_arrowLeftContainerarrow = _arrowLeftContainer.FindById<ButtonNode>("arrow");
			_arrowRightContainerarrowAnimation = _arrowRightContainer.FindById<ControlNode>("arrowAnimation");
			_arrowLeftContainerarrowAnimation = _arrowLeftContainer.FindById<ControlNode>("arrowAnimation");
			_cardHolder = _cardAnimStates.FindById<ContainerNode>("cardHolder");
			_animation_1 = _quantity_items.FindById<ControlNode>("animation_1");
			_animation_2 = _quantity_items.FindById<ControlNode>("animation_2");
			_animation_3 = _quantity_items.FindById<ControlNode>("animation_3");
			_animation_4 = _quantity_items.FindById<ControlNode>("animation_4");
			_animation_5 = _quantity_items.FindById<ControlNode>("animation_5");
			_normalBtnHolder = _buttonHolder.FindById<ContainerNode>("normalBtnHolder");
			// The fifth holder of the five-card layout is kept in _itemHolder5, which PageStates
			// uses as slot five of that layout.
			_itemHolder5 = _animation_5.FindById<ContainerNode>("ItemHolder5");
			_animation_1ItemHolder1 = _animation_1.FindById<ContainerNode>("ItemHolder1");
			_animation_2ItemHolder1 = _animation_2.FindById<ContainerNode>("ItemHolder1");
			_animation_3ItemHolder1 = _animation_3.FindById<ContainerNode>("ItemHolder1");
			_animation_4ItemHolder1 = _animation_4.FindById<ContainerNode>("ItemHolder1");
			_animation_5ItemHolder1 = _animation_5.FindById<ContainerNode>("ItemHolder1");
			_animation_2ItemHolder2 = _animation_2.FindById<ContainerNode>("ItemHolder2");
			_animation_3ItemHolder2 = _animation_3.FindById<ContainerNode>("ItemHolder2");
			_animation_4ItemHolder2 = _animation_4.FindById<ContainerNode>("ItemHolder2");
			_animation_5ItemHolder2 = _animation_5.FindById<ContainerNode>("ItemHolder2");
			_animation_3ItemHolder3 = _animation_3.FindById<ContainerNode>("ItemHolder3");
			_animation_4ItemHolder3 = _animation_4.FindById<ContainerNode>("ItemHolder3");
			_animation_5ItemHolder3 = _animation_5.FindById<ContainerNode>("ItemHolder3");
			_animation_4ItemHolder4 = _animation_4.FindById<ContainerNode>("ItemHolder4");
			_animation_5ItemHolder4 = _animation_5.FindById<ContainerNode>("ItemHolder4");
			
			// The base setup runs only after every field here has been assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// Node references filled only by InitializeComponents. Being reference fields, they stay
		/// null until it runs.
		/// </summary>
		protected ControlNode _popupAnimStates;
		protected WidgetNode _swipeArea;
		protected ControlNode _cardBackRays;
		protected ControlNode _cardBackgroundGlow;
		protected ControlNode _cardPagesStates;
		protected ContainerNode _deckTopHolder;
		protected ContainerNode _deckBottomHolder;
		protected RenderStatesNode _deckFullHolder;
		protected ControlNode _pagination;
		protected ContainerNode _eliteRibbon;
		protected ContainerNode _sparesTxt;
		protected ControlNode _sparesAnimationStates;
		protected ControlNode _sparesStarAnimation;
		protected ButtonNode _mainBtn;
		protected ControlNode _arrowRightContainer;
		protected ControlNode _arrowLeftContainer;
		protected ControlNode _titleLegendaryStates;
		protected ButtonNode _closeBtn;
		protected ControlNode _cardAnimStates;
		protected ControlNode _quantity_items;
		protected ControlNode _pages2;
		protected ControlNode _pages3;
		protected BitmapTextNode _sparesTxtsparesTxt;
		protected ContainerNode _animationHolder;
		protected ControlNode _buttonHolder;
		protected ButtonNode _arrowRightContainerarrow;
		protected ButtonNode _arrowLeftContainerarrow;
		protected ControlNode _arrowRightContainerarrowAnimation;
		protected ControlNode _arrowLeftContainerarrowAnimation;
		protected ContainerNode _cardHolder;
		protected ControlNode _animation_1;
		protected ControlNode _animation_2;
		protected ControlNode _animation_3;
		protected ControlNode _animation_4;
		protected ControlNode _animation_5;
		protected ContainerNode _normalBtnHolder;
		protected ContainerNode _itemHolder5;
		protected ContainerNode _animation_1ItemHolder1;
		protected ContainerNode _animation_2ItemHolder1;
		protected ContainerNode _animation_3ItemHolder1;
		protected ContainerNode _animation_4ItemHolder1;
		protected ContainerNode _animation_5ItemHolder1;
		protected ContainerNode _animation_2ItemHolder2;
		protected ContainerNode _animation_3ItemHolder2;
		protected ContainerNode _animation_4ItemHolder2;
		protected ContainerNode _animation_5ItemHolder2;
		protected ContainerNode _animation_3ItemHolder3;
		protected ContainerNode _animation_4ItemHolder3;
		protected ContainerNode _animation_5ItemHolder3;
		protected ContainerNode _animation_4ItemHolder4;
		protected ContainerNode _animation_5ItemHolder4;

		/// <summary>
		/// Awaitable counterparts of the helpers above. Each posts the same event and returns the
		/// task from PostStateMachineEventAsync, optionally cancellable through the token. Not
		/// every synchronous helper has one.
		/// </summary>
		public async Task PopupAnimStates_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			await _popupAnimStates.PostStateMachineEventAsync("intro", token);
		}

		public async Task PopupAnimStates_Intro110_Async(CancellationToken token = default(CancellationToken))
		{
			await _popupAnimStates.PostStateMachineEventAsync("intro110", token);
		}

		public async Task PopupAnimStates_Static_Async(CancellationToken token = default(CancellationToken))
		{
			await _popupAnimStates.PostStateMachineEventAsync("static", token);
		}

		public async Task PopupAnimStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _popupAnimStates.PostStateMachineEventAsync("outro", token);
		}

		public async Task CardBackRays_OutroBackRays_Async(CancellationToken token = default(CancellationToken))
		{
			await _cardBackRays.PostStateMachineEventAsync("outroBackRays", token);
		}

		public async Task CardBackgroundGlow_IntroBackgroundGlow_Async(CancellationToken token = default(CancellationToken))
		{
			await _cardBackgroundGlow.PostStateMachineEventAsync("introBackgroundGlow", token);
		}

		public async Task CardBackgroundGlow_OutroBackgroundGlow_Async(CancellationToken token = default(CancellationToken))
		{
			await _cardBackgroundGlow.PostStateMachineEventAsync("outroBackgroundGlow", token);
		}

		public async Task CardAnimStates_StaticCard_Async(CancellationToken token = default(CancellationToken))
		{
			await _cardAnimStates.PostStateMachineEventAsync("staticCard", token);
		}

		public async Task CardAnimStates_OutroDefaultCard_Async(CancellationToken token = default(CancellationToken))
		{
			await _cardAnimStates.PostStateMachineEventAsync("outroDefaultCard", token);
		}

		public async Task Animation1_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_1.PostStateMachineEventAsync("intro", token);
		}

		public async Task Animation1_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_1.PostStateMachineEventAsync("outro", token);
		}

		public async Task Animation2_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_2.PostStateMachineEventAsync("intro", token);
		}

		public async Task Animation2_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_2.PostStateMachineEventAsync("outro", token);
		}

		public async Task Animation3_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_3.PostStateMachineEventAsync("intro", token);
		}

		public async Task Animation3_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_3.PostStateMachineEventAsync("outro", token);
		}

		public async Task Animation4_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_4.PostStateMachineEventAsync("intro", token);
		}

		public async Task Animation4_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_4.PostStateMachineEventAsync("outro", token);
		}

		public async Task Animation5_Intro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_5.PostStateMachineEventAsync("intro", token);
		}

		public async Task Animation5_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _animation_5.PostStateMachineEventAsync("outro", token);
		}

		public async Task Pages2_Page2_Async(CancellationToken token = default(CancellationToken))
		{
			await _pages2.PostStateMachineEventAsync("page2", token);
		}

		public async Task Pages3_Page1_Async(CancellationToken token = default(CancellationToken))
		{
			await _pages3.PostStateMachineEventAsync("page1", token);
		}

		public async Task Pages3_Page2_Async(CancellationToken token = default(CancellationToken))
		{
			await _pages3.PostStateMachineEventAsync("page2", token);
		}

		public async Task Pages3_Page3_Async(CancellationToken token = default(CancellationToken))
		{
			await _pages3.PostStateMachineEventAsync("page3", token);
		}

		public async Task SparesStarAnimation_Show_Async(CancellationToken token = default(CancellationToken))
		{
			await _sparesStarAnimation.PostStateMachineEventAsync("show", token);
		}

		public async Task ButtonHolder_NormalBtn_Async(CancellationToken token = default(CancellationToken))
		{
			await _buttonHolder.PostStateMachineEventAsync("normalBtn", token);
		}

		/// <summary>
		/// Casts to ControlNode, as the synchronous arrow helpers do, to reach the button's state
		/// machine.
		/// </summary>
		public async Task ArrowRightContainerarrow_Inactive_Async(CancellationToken token = default(CancellationToken))
		{
			await ((ControlNode) _arrowRightContainerarrow).PostStateMachineEventAsync("inactive", token);
		}

		public async Task ArrowLeftContainerarrow_Inactive_Async(CancellationToken token = default(CancellationToken))
		{
			await ((ControlNode) _arrowLeftContainerarrow).PostStateMachineEventAsync("inactive", token);
		}

		public async Task TitleLegendaryStates_IntroTitle_Async(CancellationToken token = default(CancellationToken))
		{
			await _titleLegendaryStates.PostStateMachineEventAsync("introTitle", token);
		}

		public async Task TitleLegendaryStates_StaticTitle_Async(CancellationToken token = default(CancellationToken))
		{
			await _titleLegendaryStates.PostStateMachineEventAsync("staticTitle", token);
		}

		public async Task TitleLegendaryStates_Outro_Async(CancellationToken token = default(CancellationToken))
		{
			await _titleLegendaryStates.PostStateMachineEventAsync("outro", token);
		}
	}
}
