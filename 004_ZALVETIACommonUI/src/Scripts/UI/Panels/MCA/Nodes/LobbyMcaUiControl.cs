/*
 * Presents a swipeable banner of MCA items with a row of page indicators. InitializeComponents
 * resolves the banner nodes by id. OnInitialize sizes the control to the center slot, turns
 * touches on the swipe area into OnSwiped or OnClicked, and caches the left and right states of
 * the place-item state machine. PostInitialize builds one indicator per item when there are two or
 * more, and SwipeControlElementsToCurrent switches on the one matching the current index. Slots
 * p1, p2 and p3 serve as the left, center and right place items.
 */
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tasks;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Panels.Mca {

	[SceneResource("Panels/MCA/stickyMCA.object", AsyncStates.COMPLETED)]
	public class LobbyMcaUiControl : UiControl, IMcaUiControl {
		public static class States {
			public const string Center = "center";
			public const string Left = "left";
			public const string Right = "right";
		}

		private int _itemsCount;
		protected ControlNode _banner;
		protected ControlNode _placeItem;
		protected BitmapTextNode _price;
		protected BitmapTextNode _coins;
		protected MultilineBitmapTextNode _tRSPoints;
		protected LinearLayoutGroupNode _indicatorContainer;
		protected WidgetNode _swipeArea;
		protected ContainerNode _p3;
		protected ContainerNode _p2;
		protected ContainerNode _p1;

		public event Action<Monosyne.Input.SwipeDirection> OnSwiped;

		public event Action OnClicked;

		/// <summary>
		/// PostInitialize fills this list in item order, and Dispose sets it to null.
		/// </summary>
		private List<MCAIndicatorUiControl> _indicators = new List<MCAIndicatorUiControl>();

		public int McaGroup { get; set; }

		public AbstractState RightState { get; set; }

		public AbstractState LeftState { get; set; }

		public ContainerNode RootObject => this;

		public ContainerNode PlaceItem => _p2;

		public ContainerNode LeftPlaceItem => _p1;

		public ContainerNode RightPlaceItem => _p3;

		public ContainerNode Content => null;

		public BitmapTextNode Coins => _coins;

		public BitmapTextNode Price => _price;

		public MultilineBitmapTextNode TrsPoints => _tRSPoints;

		public LobbyMcaUiControl(AbstractNode node) : base(node) {
		}

		public Task SwipeControlElementsToCurrent(int currentItemIndex, bool animateTitleSwipe) {
			// The list is empty after a single-item PostInitialize and null after Dispose, so
			// nothing changes in either case.
			if (_indicators == null || _indicators.Count == 0) {
				return Task.CompletedTask;
			}

			// Exactly one indicator at most is switched on. With three items and index 1,
			// indicator 1 goes on while 0 and 2 go off. An index outside the list switches all of
			// them off.
			for (int i = 0; i < _indicators.Count; i++) {
				if (i == currentItemIndex) {
					_indicators[i].Indicator_On();
				} else {
					_indicators[i].Indicator_Off();
				}
			}
			
			return Task.CompletedTask;
		}

		protected override void OnInitialize() {
			base.OnInitialize();

			// The control's bounds copy those of the center slot p2.
			BoundingRect = _p2.BoundingRect;

			// Only taps are accepted. Swipes are passed on by direction without being accepted.
			_swipeArea.TouchEvent += (s, e) => {
				if (e is SwipeEvent swipe) {
					OnSwiped?.Invoke(swipe.Direction);
				} else if (e is TapEvent) {
					e.Accept();
					OnClicked?.Invoke();
				}
			};

			// These are exposed through LeftState and RightState, and the ids match States.Left
			// and States.Right.
			LeftState = _placeItem.StateMachine.FindStateById("left");
			RightState = _placeItem.StateMachine.FindStateById("right");
		}

		public async Task PostInitialize(List<UserMessage> items, IUiControlFactory controlFactory) {
			_itemsCount = items.Count;

			// A single item gets no indicators, which leaves SwipeControlElementsToCurrent with
			// nothing to do. An empty list skips the loop in the same way.
			if (_itemsCount == 1) {
				return;
			}

			for (int i = 0; i < _itemsCount; i++) {
				// Indicators are created one after another, so their order in the container
				// follows item order.
				MCAIndicatorUiControl mcaIndicatorUiControl = await controlFactory.CreateAndInitializeAsync<MCAIndicatorUiControl>();
				(mcaIndicatorUiControl.BoundsLayout.Parent as ContainerNode).RemoveChild(mcaIndicatorUiControl.BoundsLayout, ComponentRemoveMode.None);
				// The layout element is detached from its current parent before it is added to the
				// indicator row.
				_indicatorContainer.AddLayoutElementAsChild(mcaIndicatorUiControl.BoundsLayout);

				_indicators.Add(mcaIndicatorUiControl);
			}
		}

		protected override void Dispose(bool disposing) {
			if (_indicators != null) {
				foreach (var indicator in _indicators) {
					// Each indicator's layout element leaves the row before that indicator is
					// disposed.
					_indicatorContainer.RemoveChild(indicator.BoundsLayout, ComponentRemoveMode.Component | ComponentRemoveMode.GraphicsNode);
					indicator.Dispose();
				}

				// Clearing the list makes a second Dispose skip this block, including the step
				// that detaches the control from its parent.
				_indicators = null;

				(Parent as ContainerNode)?.RemoveChild(this, ComponentRemoveMode.Self);
			}

			base.Dispose(disposing);
		}

		public void HideTitle() {
		}

		/// <summary>
		/// These interface members forward to the PlaceItem_ methods, which send the matching event
		/// to the place-item state machine.
		/// </summary>
		public void PlaceItemCenterState() {
			PlaceItem_Center();
		}
		public void PlaceItemRightState() {
			PlaceItem_Right();
		}
		public void PlaceItemLeftState() {
			PlaceItem_Left();
		}
		public void PlaceItem_Center() {
			_placeItem.StateMachine.SendEvent(States.Center);
		}

		public void PlaceItem_Left() {
			_placeItem.StateMachine.SendEvent(States.Left);
		}

		public void PlaceItem_Right() {
			_placeItem.StateMachine.SendEvent(States.Right);
		}

		protected override void InitializeComponents() {
			_banner = _sceneObject.FindById<ControlNode>("Banner");
			// Every node after Banner is looked up within Banner or PlaceItem, so the scene must
			// nest them that way. The base method runs after all fields are set.
			_placeItem = _banner.FindById<ControlNode>("PlaceItem");
			_price = _banner.FindById<BitmapTextNode>("Price");
			_coins = _banner.FindById<BitmapTextNode>("Coins");
			_tRSPoints = _banner.FindById<MultilineBitmapTextNode>("TRSPoints");
			_indicatorContainer = _banner.FindById<LinearLayoutGroupNode>("IndicatorContainer");
			_swipeArea = _placeItem.FindById<WidgetNode>("SwipeArea");
			_p3 = _placeItem.FindById<ContainerNode>("p3");
			_p2 = _placeItem.FindById<ContainerNode>("p2");
			_p1 = _placeItem.FindById<ContainerNode>("p1");

			base.InitializeComponents();
		}
	}

}
