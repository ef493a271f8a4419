/*
 * Drives the crafting store page: it binds named scene nodes, moves the shelf layout into a scroll
 * area, and sends string events to the page's state machines. InitializeComponents fills the node
 * fields from the scene tree, and OnInitialize relies on those fields when it reparents the shelf
 * container into the scroll area and hooks scroll, touch and click handlers. Callers then size the
 * scroll area with CreateScrollArea once shelves exist. They update cart counts and the checkout
 * button through the Set methods and finish with PlayOutroAnimationAsync. Dispose unhooks handlers
 * and destroys the scroll area.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Crafting.Store
{
    [SceneResource("Crafting/StorePage/screen.object")]
    public class CraftingStorePageUiControl : CraftingPageUiControlBase                                                                         
    {
        /// <summary>
        /// Event names shared by several state machines, so one string such as Up drives the
        /// checkout button, info button and scroll button states alike.
        /// </summary>
        public static class States
        {
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Down = "down";
            public const string Dis = "dis";
            public const string AddAnimation = "addAnimation";
            public const string Cart = "cart";
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Default = "default";
            public const string On = "on";

        }

        /// <summary>
        /// Read-only accessors that hand the bound nodes to callers outside this control.
        /// </summary>
        public AbstractButtonNode InfoButton => _infoBtn;

        public AbstractButtonNode CloseButton => _closeBtn;

        public AbstractButtonNode MoreInfoBtn => _moreInfoBtn;

        public AbstractButtonNode CheckoutButton => _checkoutBtn;

        public BoundsLayoutElementNode BackgroundHolder => _backgroundContainer;

        public LinearLayoutGroupNode ShelvesPlaceholder => _shelfContainer;
        protected BoundsLayoutElementNode _contentScale;
        protected ControlNode _backgroundStates;
        protected ControlNode _introStates;
        protected ControlNode _storageTransitionStates;
        protected BoundsLayoutElementNode _backgroundContainer;
        protected RasterizerNode _shelfContainerHolder;
        protected ContainerNode _scrollBarVertical;
        protected ControlNode _leftButton;
        protected ControlNode _checkoutStates;
        protected ButtonNode _closeBtn;
        protected ControlNode _infoPage;
        protected LinearLayoutGroupNode _shelfContainer;
        protected ControlNode _scrollBtnStates;
        protected ButtonNode _infoBtn;
        protected ButtonNode _checkoutBtn;
        protected BitmapTextNode _addedAmountTxt;
        protected ButtonNode _startShopping;
        protected ButtonNode _moreInfoBtn;
        /// <summary>
        /// Held as collections because FindAllById gathers every node with the matching id, and the
        /// Set methods write the same text into each of them.
        /// </summary>
        protected IReadOnlyCollection<MultilineBitmapTextNode> _checkoutStatestextLeft;
        protected IReadOnlyCollection<BitmapTextNode> _checkoutStatestextRight;
        protected ColorCorrectionNode _scrollBarContainer;
        protected NinePatchScrollBarNode _scrollBar;

        /// <summary>
        /// Created with an empty size in the constructor. OnInitialize gives it its content, and
        /// CreateScrollArea gives it its sizes.
        /// </summary>
        private ScrollAreaNode _scrollArea;
        public CraftingStorePageUiControl(ContainerNode node) : base(node)
        {
            _scrollArea = new ScrollAreaNode(Game, Size.Empty);
        }

        public void SetCartSize(int cartSize)
        {
            // Every right-hand text node shows the same number, e.g. cartSize 3 puts "3" in each.
            _checkoutStatestextRight.ForEach(x => x.TextRenderer.Text = cartSize.ToString());
        }

        public void SetCartCheckedCount(int checkedCount)
        {
            // The add animation is posted before the left texts change, so each call replays it
            // even when the count is unchanged.
            _checkoutStates.PostStateMachineEvent(States.AddAnimation);

            _checkoutStatestextLeft.ForEach(x => x.TextRenderer.Text = checkedCount.ToString());
        }

        public void SetCheckoutButtonEnable(bool isEnabled)
        {
            // The Disabled flag and the Up or Dis visual state are set together so input and
            // appearance stay in step.
            _checkoutBtn.Disabled = !isEnabled;
            _checkoutBtn.PostStateMachineEvent(isEnabled ? States.Up : States.Dis);
        }

        protected override void OnInitialize()
        {
            // The close button is given to the base class before base.OnInitialize runs at the end
            // of this method.
            CloseBtnBase = _closeBtn;
            // TransferToScene detaches the shelf container without destroying it, so it can be
            // re-added as the scroll area's content; Dispose uses Destroy for the scroll area
            // instead.
            _shelfContainerHolder.RemoveChild(_shelfContainer, Monosyne.Components.ComponentRemoveMode.TransferToScene);
            _scrollArea.AddContent(_shelfContainer);

            _shelfContainerHolder.AddChild(_scrollArea);

            // The vertical bar container stays hidden until CreateScrollArea finds content taller
            // than the view.
            _scrollArea.VerticalBar = _scrollBar;
            _scrollBarVertical.Visible = false;

            // Any scroll movement presses the scroll button state and the end of a scroll releases
            // it.
            _scrollArea.ScrollBehaviour.ChangePosition += OnScrollAreaChangePosition;
            _scrollArea.ScrollBehaviour.ScrollFinished += OnScrollAreaScrollFinished;
            _scrollBar.TouchEvent += OnScrollBarTouchEvent;
            // Start shopping only hides the info page; ShowInfoPageAsync shows it again.
            _startShopping.Clicked += () => { _infoPage.PostStateMachineEvent(States.Hide); };
            // Checkout starts disabled until a caller enables it.
            SetCheckoutButtonEnable(false);
            base.OnInitialize();
        }

        /// <summary>
        /// A touch on the bar sends Down only when the button is not already down and then returns.
        /// An UpEvent sends Up. Repeated touches while down and any other event type do nothing.
        /// </summary>
        private void OnScrollBarTouchEvent(WidgetNode arg1, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is TouchEvent && !_scrollBtnStates.IsInState(States.Down))
            {
                ScrollBtnStates_Down();
                return;
            }
            if (touchEvent is UpEvent)
            {
                ScrollBtnStates_Up();
            }
        }

        private void OnScrollAreaChangePosition(Vector2D obj)
        {
            // The guard keeps Down from being resent on every position change during a drag.
            if (!_scrollBtnStates.IsInState(States.Down))
            {
                ScrollBtnStates_Down();
            }
        }
        private void OnScrollAreaScrollFinished()
        {
            // Up is sent on every scroll finish, even if the state is already up.
            ScrollBtnStates_Up();
        }

        /// <summary>
        /// Call after the shelves are laid out. The height comes from the element info returned by
        /// the layout group. If its minimum height exceeds the container's bounding height, that
        /// minimum becomes the content height; otherwise it is 0. For example, 1200 against 800
        /// gives content 1200 and a visible bar, while 600 against 800 gives 0 and a hidden bar.
        /// </summary>
        public void CreateScrollArea()
        {
            _shelfContainer.AbstractLayoutGroup.GetElementInfo(out var lastInfo);
            int areaHeigth = (lastInfo.Height.MinimumSize > _shelfContainer.BoundingRect.Height) ? lastInfo.Height.MinimumSize : 0;
            // Content width is always 0, so only vertical scrolling gets a content extent.
            _scrollArea.ContentSize = new Size(0, areaHeigth);
            // Touch input is accepted over the shelf container's own size, starting at the origin.
            _scrollArea.TouchableArea = new Rectangle(_shelfContainer.BoundingRect.Size());
            _scrollBarVertical.Visible = areaHeigth > 0;
        }

        /// <summary>
        /// Posts the Show event and returns at once; nothing is awaited despite the name.
        /// </summary>
        public void ShowInfoPageAsync()
        {
            _infoPage.PostStateMachineEvent(States.Show);
        }
        public Task PlayOutroAnimationAsync(int cartItemsCount, CancellationToken cancelation)
        {
            // The count is written before the outro starts so the animation shows the new value.
            _addedAmountTxt.TextRenderer.Text = cartItemsCount.ToString();
            // Both outro transitions start together with the same cancellation token, and the
            // returned task completes only when both have finished.
            return Task.WhenAll(_backgroundStates.PostStateMachineEventAsync(States.Outro, cancelation), _introStates.PostStateMachineEventAsync(States.Outro, cancelation));
        }

        protected override void Dispose(bool disposing)
        {
            _scrollBar.TouchEvent -= OnScrollBarTouchEvent;
            _scrollArea.ScrollBehaviour.ScrollFinished -= OnScrollAreaScrollFinished;
            // Destroy mode removes the scroll area for good, unlike the TransferToScene removal
            // used for the shelf container in OnInitialize.
            _shelfContainerHolder.RemoveChild(_scrollArea, Monosyne.Components.ComponentRemoveMode.Destroy);
            base.Dispose(disposing);
        }
        #region AutoGeneratedTags
        /// <summary>
        /// Each tag method sends one named event straight to its node's state machine through
        /// SendEvent, while the methods above use PostStateMachineEvent.
        /// </summary>
        public void BackgroundStates_Intro()
        {
            _backgroundStates.StateMachine.SendEvent(States.Intro);
        }
        public void BackgroundStates_Static()
        {
            _backgroundStates.StateMachine.SendEvent(States.Static);
        }
        public void BackgroundStates_Outro()
        {
            _backgroundStates.StateMachine.SendEvent(States.Outro);
        }
        public void IntroStates_Intro()
        {
            _introStates.StateMachine.SendEvent(States.Intro);
        }
        public void IntroStates_Static()
        {
            _introStates.StateMachine.SendEvent(States.Static);
        }
        public void IntroStates_Outro()
        {
            _introStates.StateMachine.SendEvent(States.Outro);
        }
        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Up);
        }
        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Down);
        }
        public void LeftButton_Intro()
        {
            _leftButton.StateMachine.SendEvent(States.Intro);
        }
        public void LeftButton_Outro()
        {
            _leftButton.StateMachine.SendEvent(States.Outro);
        }
        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }
        public void InfoBtn_Dis()
        {
            _infoBtn.StateMachine.SendEvent(States.Dis);
        }
        public void CheckoutStates_Intro()
        {
            _checkoutStates.StateMachine.SendEvent(States.Intro);
        }
        public void CheckoutStates_AddAnimation()
        {
            _checkoutStates.StateMachine.SendEvent(States.AddAnimation);
        }
        public void CheckoutStates_Cart()
        {
            _checkoutStates.StateMachine.SendEvent(States.Cart);
        }
        public void CheckoutStates_Static()
        {
            _checkoutStates.StateMachine.SendEvent(States.Static);
        }
        public void CheckoutBtn_Up()
        {
            _checkoutBtn.StateMachine.SendEvent(States.Up);
        }
        public void CheckoutBtn_Dis()
        {
            _checkoutBtn.StateMachine.SendEvent(States.Dis);
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }
        public void InfoPage_Empty()
        {
            _infoPage.StateMachine.SendEvent(States.Empty);
        }
        public void InfoPage_Show()
        {
            _infoPage.StateMachine.SendEvent(States.Show);
        }
        public void InfoPage_Hide()
        {
            _infoPage.StateMachine.SendEvent(States.Hide);
        }
        public void StartShopping_Up()
        {
            _startShopping.StateMachine.SendEvent(States.Up);
        }
        public void StartShopping_Dis()
        {
            _startShopping.StateMachine.SendEvent(States.Dis);
        }
        public void MoreInfoBtn_Up()
        {
            _moreInfoBtn.StateMachine.SendEvent(States.Up);
        }
        public void StorageTransitionStates_Default()
        {
            _storageTransitionStates.StateMachine.SendEvent(States.Default);
        }
        public void StorageTransitionStates_On()
        {
            _storageTransitionStates.StateMachine.SendEvent(States.On);
        }
        /// <summary>
        /// Each lookup searches inside a node found earlier, so the order matters: a parent field
        /// must be assigned before its children are looked up. For example, _scrollBar is found
        /// through _scrollBarContainer, _scrollBtnStates, _scrollBarVertical and _introStates in
        /// turn.
        /// </summary>
        protected override void InitializeComponents()
        {
            _contentScale = _sceneObject.FindById<BoundsLayoutElementNode>("contentScale");
            _backgroundStates = _contentScale.FindById<ControlNode>("backgroundStates");
            _introStates = _contentScale.FindById<ControlNode>("introStates");
            _storageTransitionStates = _contentScale.FindById<ControlNode>("storageTransitionStates");
            _backgroundContainer = _backgroundStates.FindById<BoundsLayoutElementNode>("backgroundContainer");
            _shelfContainerHolder = _introStates.FindById<RasterizerNode>("shelfContainerHolder");
            _scrollBarVertical = _introStates.FindById<ContainerNode>("ScrollBarVertical");
            _leftButton = _introStates.FindById<ControlNode>("leftButton");
            _checkoutStates = _introStates.FindById<ControlNode>("checkoutStates");
            _closeBtn = _introStates.FindById<ButtonNode>("closeBtn");
            _infoPage = _introStates.FindById<ControlNode>("infoPage");
            _shelfContainer = _shelfContainerHolder.FindById<LinearLayoutGroupNode>("shelfContainer");
            _scrollBtnStates = _scrollBarVertical.FindById<ControlNode>("scrollBtnStates");
            _infoBtn = _leftButton.FindById<ButtonNode>("infoBtn");
            _checkoutBtn = _checkoutStates.FindById<ButtonNode>("checkoutBtn");
            _addedAmountTxt = _checkoutStates.FindById<BitmapTextNode>("addedAmountTxt");
            _startShopping = _infoPage.FindById<ButtonNode>("startShopping");
            _moreInfoBtn = _infoPage.FindById<ButtonNode>("moreInfoBtn");
            // Both collections come from _checkoutStates and hold every node whose id matches, not
            // just the first.
            _checkoutStatestextLeft = _checkoutStates.FindAllById<MultilineBitmapTextNode>("textLeft");
            _checkoutStatestextRight = _checkoutStates.FindAllById<BitmapTextNode>("textRight");
            _scrollBarContainer = _scrollBtnStates.FindById<ColorCorrectionNode>("ScrollBarContainer");
            _scrollBar = _scrollBarContainer.FindById<NinePatchScrollBarNode>("ScrollBar");
            // The base class's component setup runs only after every field here is bound.
            base.InitializeComponents();
        }
        #endregion
    }
}
