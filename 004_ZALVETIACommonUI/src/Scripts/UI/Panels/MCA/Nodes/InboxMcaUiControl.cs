/*
 * Wraps the MCA inbox scene as a single clickable button that satisfies IMcaUiControl without
 * paging. InitializeComponents looks up the button and its child nodes by id, and OnInitialize
 * then forwards the button's clicks to OnClicked. The text nodes and PlaceItem are exposed for
 * callers to fill. The side slots, side states and Content return null, and the swipe, placement
 * and post-initialization members finish at once or do nothing.
 */
using ZALVETIA.Common.UserInterface.Panels.Mca;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tasks;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UserInterface.Panels.Mca {

    [SceneResource("Panels/MCA/sceneMCA.object", AsyncStates.COMPLETED)]
    public class InboxMcaUiControl : UiControl, IMcaUiControl {

        protected ButtonNode _inbox;
        protected ContainerNode _placeItem;
        protected ContainerNode _frame_btn;
        protected BitmapTextNode _price;
        protected BitmapTextNode _coins;
        protected MultilineBitmapTextNode _tRSPoints;

        public int McaGroup { get; set; }

        public ContainerNode RootObject => this;

        public event System.Action<Monosyne.Input.SwipeDirection> OnSwiped;

        public event System.Action OnClicked;

        public ContainerNode PlaceItem => _placeItem;

        public BitmapTextNode Coins => _coins;

        public BitmapTextNode Price => _price;

        public MultilineBitmapTextNode TrsPoints => _tRSPoints;

        /// <summary>
        /// These are null because this control has one fixed slot, with no side states or side
        /// place items.
        /// </summary>
        public AbstractState RightState => null;

        public AbstractState LeftState => null;

        public ContainerNode RightPlaceItem => null;

        public ContainerNode LeftPlaceItem => null;

        public ContainerNode Content => null;

        public InboxMcaUiControl(AbstractNode node) : base(node) {
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            // This uses _inbox, so InitializeComponents must already have run. The
            // null-conditional call means a click with no subscribers does nothing.
            _inbox.Clicked += () => OnClicked?.Invoke();
        }

        public void HideTitle() {
        }

        /// <summary>
        /// The task is already completed, so callers that await it continue at once.
        /// </summary>
        public Task SwipeControlElementsToCurrent(int currentItemIndex, bool animateTitleSwipe) {
            return Task.CompletedTask;
        }

        public static class States {
            public const string Up = "up";
        }

        public void Inbox_Up() {
            // This drives the button's own state machine with the up event.
            _inbox.StateMachine.SendEvent(States.Up);
        }

        public void PlaceItemCenterState() {
        }

        public void PlaceItemRightState() {
        }

        public void PlaceItemLeftState() {
        }

        protected override void InitializeComponents() {
            // Every lookup after the first is scoped to the Inbox button, so those nodes must be
            // its descendants in the scene. The base method runs only after all fields are set.
            _inbox = _sceneObject.FindById<ButtonNode>("Inbox");
            _placeItem = _inbox.FindById<ContainerNode>("PlaceItem");
            _frame_btn = _inbox.FindById<ContainerNode>("frame_btn");
            _price = _inbox.FindById<BitmapTextNode>("Price");
            _coins = _inbox.FindById<BitmapTextNode>("Coins");
            _tRSPoints = _inbox.FindById<MultilineBitmapTextNode>("TRSPoints");

            base.InitializeComponents();
        }

        public Task PostInitialize(List<UserMessage> items, IUiControlFactory controlFactory) {
            return Task.CompletedTask;
        }
    }

}
