/*
 * Drives one lobby banner group built from several messages: a placement node with centre, left
 * and right containers, a row of page indicators and a ribbon that shows message titles.
 * PostInitialize takes the message list, builds one indicator per message and creates a
 * GroupSwipeHelper over the same list and ribbon nodes. SwipeControlElementsToCurrent then lights
 * the indicator at a given index and, when ShowTitles is set, has the helper move the ribbon
 * title. Touches on the swipe area become OnSwiped and OnClicked events, and the owner decides the
 * new index. Every visual change is made by sending string events to scene state machines.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Content.Graphs.V3.V3.Object.Node;
using Monosyne.Content.Graphs.V3.V3.Object.Node.Ui.Button;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Widgets.States;
using Monosyne.Utils;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne;
using Monosyne.Input;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;
using ZALVETIA.Common.UserInterface.Panels.Mca;

namespace ZALVETIA.Common.UI.UserInterface.Panels.Mca
{
    /// <summary>
    /// The scene resource path names the object template whose nodes InitializeComponents looks up
    /// by id.
    /// </summary>
    [NotUniquePerMoment(12)]
    [SceneResource("Panels/MCA/iconGroupTemplate.object")]
    public class FaceLiftGroupUiControl : UiControl, IMcaUiControl, IFaceliftMcaUiControl, IDataView<FaceLiftGroupModel>, IScrollItem
    {
        private List<UserMessage> _items;
        /// <summary>
        /// Indicators are added only in PostInitialize, one per message, so indicator i belongs to
        /// items[i]. Dispose sets this list to null, which also turns later calls to
        /// SwipeControlElementsToCurrent into early returns.
        /// </summary>
        private List<FaceLiftIndicatorUiControl> _indicators = new List<FaceLiftIndicatorUiControl>();
        private FaceLiftGroupModel _model;
        /// <summary>
        /// Stays null until the end of PostInitialize.
        /// </summary>
        private GroupSwipeHelper _swipeHelper;

        protected ControlNode _banner;
        protected ControlNode _placeItem;
        protected BitmapTextNode _price;
        protected BitmapTextNode _coins;
        protected MultilineBitmapTextNode _tRSPoints;
        protected LinearLayoutGroupNode _indicatorContainerFace;
        protected ControlNode _ribbonState;
        protected ControlNode _machineOverlayHolder;
        protected ControlNode _switchBg;
        protected WidgetNode _swipeArea;
        protected ContainerNode _p3;
        protected ContainerNode _p2;
        protected ContainerNode _p1;
        protected BitmapTextNode _currRibbonTitleTxt;
        protected BitmapTextNode _nextRibbonTitleTxt;
        protected ContainerNode _btnHolder;


        public Size ItemSize { get; }
        public IReadOnlyList<GameComponent> Views { get; }
        public int McaGroup { get; set; }
        public ContainerNode RootObject => this;
        /// <summary>
        /// PlaceItem, LeftPlaceItem and RightPlaceItem expose the p2, p1 and p3 containers found
        /// under the placement node.
        /// </summary>
        public ContainerNode PlaceItem => this._p2;
        public ContainerNode LeftPlaceItem => this._p1;
        public ContainerNode RightPlaceItem => this._p3;
        public BitmapTextNode Coins => this._coins;
        public BitmapTextNode Price => this._price;
        public MultilineBitmapTextNode TrsPoints => this._tRSPoints;
        public event System.Action<SwipeDirection> OnSwiped;
        public event System.Action OnClicked;
        /// <summary>
        /// Filled in OnInitialize from the placement state machine's "left" and "right" states.
        /// </summary>
        public AbstractState RightState { get; set; }
        public AbstractState LeftState { get; set; }
        public ContainerNode Content => this._machineOverlayHolder;
        public bool ShowTitles { get; set; }

        public FaceLiftGroupUiControl(ContainerNode root) : base(root)
        {
        }

        /// <summary>
        /// Returns at once when there are no indicators: a group with no messages, a call before
        /// PostInitialize has added any, or a call after Dispose. Example: with three messages and
        /// index 1, indicator 1 turns on and 0 and 2 turn off, then the helper gets "change" if
        /// animateTitleSwipe is set, else "static".
        /// </summary>
        public async Task SwipeControlElementsToCurrent(int currentBannerIndex, bool animateTitleSwipe)
        {
            if (_indicators == null || _indicators.Count == 0)
            {
                return;
            }

            IndicateCurrent(currentBannerIndex);

            //avoids swipe animations and ribbon titles if we should use static banners without titles
            if (!this.ShowTitles)
            {
                // Hide is sent on every call while titles are off, not only the first time.
                this.HideTitle();
                return;
            }

            var state = FaceLiftGroupUiControl.States.Static;
            if (animateTitleSwipe)
            {
                state = FaceLiftGroupUiControl.States.Change;
            }

            await _swipeHelper.SwipeBannerTitleAsync(currentBannerIndex, state);
        }

        /// <summary>
        /// An index outside 0 to Count-1 turns every indicator off.
        /// </summary>
        private void IndicateCurrent(int currentBannerIndex)
        {
            for (int i = 0; i < _indicators.Count; i++)
            {
                if (i == currentBannerIndex)
                {
                    _indicators[i].IndicatorFace_On();
                }
                else
                {
                    _indicators[i].IndicatorFace_Off();
                }
            }
        }

        public void HideTitle()
        {
            RibbonState_Hide();
        }

        public void PlaceItemCenterState()
        {
            PlaceItem_Center();
        }

        public void PlaceItemRightState()
        {
            PlaceItem_Right();
        }

        public void PlaceItemLeftState()
        {
            PlaceItem_Left();
        }

        /// <summary>
        /// The list is kept by reference and shared with the swipe helper, so title lookups see
        /// later changes to it. The background is set to "empty" only when there is at least one
        /// message; with zero messages no indicators are made.
        /// </summary>
        public async Task PostInitialize(List<UserMessage> items, IUiControlFactory controlFactory)
        {
            _items = items;

            var messagesCount = items.Count;

            if (messagesCount > 0)
            {
                SwitchBg_Empty();
            }

            for (var index = 0; index < messagesCount; index++)
            {
                // Each indicator's layout element is detached from the parent it came with and
                // added to the indicator row. The control itself is kept in _indicators so Dispose
                // can release it.
                var indicator = await controlFactory.CreateAndInitializeAsync<FaceLiftIndicatorUiControl>();
                ((ContainerNode) indicator.BoundsLayout.Parent).RemoveChild(indicator.BoundsLayout, ComponentRemoveMode.None);
                this._indicatorContainerFace.AddLayoutElementAsChild(indicator.BoundsLayout);
                this._indicators.Add(indicator);
            }

            this._swipeHelper = new GroupSwipeHelper(this._items, this._currRibbonTitleTxt, this._nextRibbonTitleTxt, _ribbonState);
        }

        /// <summary>
        /// Uses the nodes looked up in InitializeComponents. The control takes its bounding
        /// rectangle from p2, the container behind PlaceItem.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.BoundingRect = this._p2.BoundingRect;
            // A swipe passes only its direction on. A tap is accepted before OnClicked is raised.
            // Other touch event types are ignored.
            _swipeArea.TouchEvent += (s, e) =>
            {
                switch (e)
                {
                    case SwipeEvent se:
                        this.OnSwiped?.Invoke(se.Direction);
                        break;
                    case TapEvent te:
                        te.Accept();
                        this.OnClicked?.Invoke();
                        break;
                }
            };
            // Coins, price and points text start hidden; callers can reach them through the Coins,
            // Price and TrsPoints properties.
            this._coins.Visible = false;
            this._price.Visible = false;
            this._tRSPoints.Visible = false;
            PlaceItemCenterState();

            // The states are cached here so callers can compare or target them without looking
            // them up by id again.
            this.LeftState = this._placeItem.StateMachine.FindStateById("left");
            this.RightState = this._placeItem.StateMachine.FindStateById("right");
        }

        public void SetData(FaceLiftGroupModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Disposes each indicator and detaches this control from a ContainerNode parent before
        /// base disposal. Nulling the list makes a second Dispose skip this block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_indicators != null)
            {
                foreach (var indicator in _indicators)
                {
                    indicator.Dispose();
                }

                _indicators = null;

                (this.Parent as ContainerNode)?.RemoveChild(this);
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// These wrappers send the same literal event names that States lists. They do not await
        /// anything, unlike the posts in GroupSwipeHelper.
        /// </summary>
        public void PlaceItem_Center() => this._placeItem.StateMachine.SendEvent("center");
        public void PlaceItem_Left() => this._placeItem.StateMachine.SendEvent("left");
        public void PlaceItem_Right() => this._placeItem.StateMachine.SendEvent("right");
        public void SwitchBg_Show() => this._switchBg.StateMachine.SendEvent("show");
        public void SwitchBg_Empty() => this._switchBg.StateMachine.SendEvent("empty");
        public void RibbonState_Static() => this._ribbonState.StateMachine.SendEvent("static");
        public void RibbonState_Change() => this._ribbonState.StateMachine.SendEvent("change");
        public void RibbonState_Outro() => this._ribbonState.StateMachine.SendEvent("outro");
        public void RibbonState_Intro() => this._ribbonState.StateMachine.SendEvent("intro");
        public void RibbonState_Hide() => this._ribbonState.StateMachine.SendEvent("hide");

        /// <summary>
        /// Lookups go from parent to child: Banner from the scene object, most nodes from Banner,
        /// placement parts from PlaceItem, title texts from ribbonState and btnHolder from p2.
        /// Reordering them could read a field before it is set. The base call runs after every
        /// field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._banner = this._sceneObject.FindById<ControlNode>("Banner");
            this._placeItem = this._banner.FindById<ControlNode>("PlaceItem");
            this._price = this._banner.FindById<BitmapTextNode>("Price");
            this._coins = this._banner.FindById<BitmapTextNode>("Coins");
            this._tRSPoints = this._banner.FindById<MultilineBitmapTextNode>("TRSPoints");
            this._indicatorContainerFace = this._banner.FindById<LinearLayoutGroupNode>("IndicatorContainerFace");
            this._ribbonState = this._banner.FindById<ControlNode>("ribbonState");
            this._machineOverlayHolder = this._banner.FindById<ControlNode>("machineOverlayHolder");
            this._switchBg = this._placeItem.FindById<ControlNode>("switchBg");
            this._swipeArea = this._placeItem.FindById<WidgetNode>("SwipeArea");
            this._p3 = this._placeItem.FindById<ContainerNode>("p3");
            this._p2 = this._placeItem.FindById<ContainerNode>("p2");
            this._p1 = this._placeItem.FindById<ContainerNode>("p1");
            this._currRibbonTitleTxt = this._ribbonState.FindById<BitmapTextNode>("currRibbonTitleTxt");
            this._nextRibbonTitleTxt = this._ribbonState.FindById<BitmapTextNode>("nextRibbonTitleTxt");
            this._btnHolder = this._p2.FindById<ContainerNode>("btnHolder");
            base.InitializeComponents();
        }
        /// <summary>
        /// Static and Change are the values SwipeControlElementsToCurrent passes to the swipe
        /// helper as ribbon events.
        /// </summary>
        public static class States
        {
            public const string Center = "center";
            public const string Left = "left";
            public const string Right = "right";
            public const string Show = "show";
            public const string Empty = "empty";
            public const string Static = "static";
            public const string Change = "change";
            public const string Outro = "outro";
            public const string Intro = "intro";
            public const string Hide = "hide";
        }
    }
}
