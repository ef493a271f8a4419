/*
 * Binds a crafting page scene to code and drives its animations. InitializeComponents looks up
 * named nodes in the loaded scene and stores them in fields. The public methods then switch those
 * nodes between named states: two customers, two chat bubbles, two dish arrow buttons and the
 * buttons inside each bubble. Clicks on the arrow buttons are re-raised as
 * DishNavigationButtonClicked with a step of -1 or 1. Synchronous helpers fire a state event and
 * return at once, while the async methods post events to several state machines together and
 * finish when all of them do.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Crafting.Enums;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Fsm;
using Monosyne.Ext;
using Monosyne;
using System;
using Monosyne.Utils;
using Monosyne.Components;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    /// <summary>
    /// The scene object named here is the one searched in InitializeComponents, so every id looked
    /// up there is resolved inside this resource.
    /// </summary>
    [SceneResource("Crafting/CraftPage/pageContent.object", AsyncStates.RootNodeReady)]
    public class CraftingCraftPageScrollingUiControl : UiControl
    {

        /// <summary>
        /// Event names for the scene's state machines, passed to SendEvent or
        /// PostStateMachineEventAsync. One constant can go to several machines; Intro, for example,
        /// is sent to customers, bubbles and arrow animations alike.
        /// </summary>
        public static class States
        {
            public const string Empty="empty" ;

            public const string Intro="intro" ;

            public const string Outro="outro" ;

            public const string SelectRight="selectRight" ;

            public const string Default="default" ;

            public const string SelectLeft="selectLeft" ;

            public const string Up="up" ;

            public const string Hide="hide" ;

            public const string Tips="tips" ;

            public const string OutroRight="outroRight" ;

            public const string TipsDefault="tipsDefault" ;

            public const string TipsIntro="tipsIntro" ;

            public const string Prep="prep" ;

            public const string View="view" ;

            public const string ShopAndPrep="shopAndPrep" ;

            public const string OutroLeft="outroLeft" ;
        }

        /// <summary>
        /// These nodes are found directly under the scene object; the fields below them are looked
        /// up inside one of these.
        /// </summary>
        protected ControlNode _leftCustomerStates;
        protected ControlNode _rightCustomerStates;
        protected ControlNode _dishLeftAnimationStates;
        protected ControlNode _dishRightAnimationStates;
        protected ControlNode _craftItemPlaceholder;
        protected LinearLayoutGroupNode _resourceContainer;
        protected ControlNode _animCardPlaceholder;
        protected ControlNode _rightBubbleStates;
        protected ControlNode _leftBubbleStates;

        /// <summary>
        /// Each nested field name joins its parent field and the child id, such as
        /// _leftBubbleStatesbubbleTipsTxt for "bubbleTipsTxt" under _leftBubbleStates. Both sides
        /// reuse the same child ids, so the parent decides which side a field belongs to.
        /// </summary>
        protected ContainerNode _customerLeft;
        protected ContainerNode _customerRight;
        protected ButtonNode _dishLeftBtn;
        protected ButtonNode _dishRightBtn;
        /// <summary>
        /// Despite its name, this node is found inside _rightBubbleStates.
        /// </summary>
        protected RenderStatesNode _btn_left;
        protected ButtonNode _bubbleBtn;
        protected BitmapTextNode _leftCustomerStatescustomerID;
        protected BitmapTextNode _rightCustomerStatescustomerID;
        protected ContainerNode _rightBubbleStatesrightCustomerDishPlaceholder;
        protected ContainerNode _leftBubbleStatesrightCustomerDishPlaceholder;
        protected RenderStatesNode _rightBubbleStatescookingPointsPlaceholder;
        protected RenderStatesNode _leftBubbleStatescookingPointsPlaceholder;
        protected BitmapTextNode _rightBubbleStatesbubbleTipsTxt;
        protected BitmapTextNode _leftBubbleStatesbubbleTipsTxt;
        /// <summary>
        /// The "bubbleBtn" found inside _btn_left, so it belongs to the right bubble.
        /// </summary>
        protected ButtonNode _btn_leftbubbleBtn;
        /// <summary>
        /// Button state holder inside the left bubble's button; SetBubbleChatButtonsState drives it
        /// from the left state.
        /// </summary>
        protected ControlNode _bubbleBtnStates;
        /// <summary>
        /// Button state holder inside the right bubble's button (_btn_leftbubbleBtn); it takes the
        /// right state.
        /// </summary>
        protected ControlNode _bubbleBtnbubbleBtnStates;

        /// <summary>
        /// The argument is a step: -1 from the left arrow, 1 from the right arrow.
        /// </summary>
        public event Action<int> DishNavigationButtonClicked;

        public CraftingCraftPageScrollingUiControl(AbstractNode rootNode)
            : base(rootNode)
        {

        }

        /// <summary>
        /// The properties below return the stored scene nodes so callers can place content in them;
        /// they stay null until InitializeComponents has run.
        /// </summary>
        public ControlNode CraftItemContainer
        {
            get { return _craftItemPlaceholder; }
        }

        

        public LinearLayoutGroupNode CraftResourceContainer
        {
            get { return _resourceContainer; }
        }

        public ControlNode BuyAndPrepAnimationCardPlaceholder
        {
            get { return _animCardPlaceholder; }
        }


        public ContainerNode CustomerLeftContainer
        {
            get { return _customerLeft; }
        }

        public ContainerNode CustomerRightContainer
        {
            get { return _customerRight; }
        }

        /// <summary>
        /// Returns the button found in the left bubble.
        /// </summary>
        public ButtonNode BubbleChatLeftButton
        {
            get { return _bubbleBtn; }
        }
        /// <summary>
        /// Returns the button reached through _btn_left inside the right bubble.
        /// </summary>
        public ButtonNode BubbleChatRightButton
        {
            get { return _btn_leftbubbleBtn; }
        }

        /// <summary>
        /// The left bubble's dish container, though its scene id reads
        /// "rightCustomerDishPlaceholder".
        /// </summary>
        public ContainerNode LeftBubbleStatesRightCustomerDishPlaceholder
        {
            get { return _leftBubbleStatesrightCustomerDishPlaceholder; }
        }

        public ContainerNode RightBubbleStatesRightCustomerDishPlaceholder
        {
            get { return _rightBubbleStatesrightCustomerDishPlaceholder; }
        }

        /// <summary>
        /// Subscribes the arrow click handlers; Dispose removes the same two, so any handler added
        /// here must also be removed there.
        /// </summary>
        protected override void OnInitialize()
        {
            _dishRightBtn.Clicked += OnDishRightBtnClicked;
            _dishLeftBtn.Clicked += OnDishLeftBtnClicked;

            base.OnInitialize();
        }


        /// <summary>
        /// Sets the horizontal spacing of the resource row from the item count and the width of the
        /// first CraftPageCraftItemUiControl returned by FindByType. If none is found, the spacing
        /// is left as it was. A negative spacing pulls items together: with a width of 100, three
        /// items give -125, four give -85, five give -25, and any other count gives 0.
        /// </summary>
        internal void SetItemsOffset(int totalItems)
        {
            var craftItem = FindByType<CraftPageCraftItemUiControl>().FirstOrDefault();
            if (craftItem != null)
            {
                double paddingHorizontal = 0;
                // Recomputes the bounds first, so the width read below reflects the item's current
                // layout.
                craftItem.CalculateBounds();
                switch (totalItems)
                {
                    case 3:
                        paddingHorizontal = -1.25 * craftItem.BoundingRect.Width;
                        break;
                    case 4:
                        paddingHorizontal = -0.85 * craftItem.BoundingRect.Width;
                        break;
                    case 5:
                        paddingHorizontal = -0.25 * craftItem.BoundingRect.Width;
                        break;
                    default:
                        paddingHorizontal = 0;
                        break;
                }
                // The int cast truncates toward zero: a width of 90 with four items gives -76.5,
                // which is stored as -76.
                _resourceContainer.LinearLayoutGroup.HorizontalSpacing = (int)paddingHorizontal;
            }
        }

        /// <summary>
        /// Raised only if someone has subscribed; with no subscriber the click is dropped.
        /// </summary>
        private void OnDishLeftBtnClicked()
        {
            DishNavigationButtonClicked?.Invoke(-1);
        }
        private void OnDishRightBtnClicked()
        {
            DishNavigationButtonClicked?.Invoke(1);
        }

        /// <summary>
        /// Unsubscribes before base disposal, whatever the value of disposing, so the buttons no
        /// longer call into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _dishRightBtn.Clicked -= OnDishRightBtnClicked;
            _dishLeftBtn.Clicked -= OnDishLeftBtnClicked;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sends Hide to each arrow button's own state machine at once, with nothing to await.
        /// </summary>
        public void HideArrows()
        {
            DishLeftBtn_Hide();
            DishRightBtn_Hide();
        }

        /// <summary>
        /// Intro and outro wrappers around PlayArrowsAnimationAsync with fixed event names.
        /// </summary>
        internal Task PlayArrowsIntroAnimationAsync(CancellationToken disposeToken)
        {
            return PlayArrowsAnimationAsync(States.Intro, disposeToken);
        }

        internal Task PlayArrowsOutroAnimationAsync(CancellationToken disposeToken)
        {
            return PlayArrowsAnimationAsync(States.Outro, disposeToken);
        }

        /// <summary>
        /// Posts the same event to both arrow animation holders together. The returned task
        /// completes when both posts complete, and the same token is handed to each.
        /// </summary>
        internal Task PlayArrowsAnimationAsync(string animationId, CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _dishRightAnimationStates.PostStateMachineEventAsync(animationId, disposeToken),
                _dishLeftAnimationStates.PostStateMachineEventAsync(animationId, disposeToken)
                );
        }

        /// <summary>
        /// Sets both arrow animation holders to Default without waiting, for example to skip the
        /// intro animation.
        /// </summary>
        internal void SetArrowsIntroDefaultState()
        {
            DishRightAnimationStates_Default();
            DishLeftAnimationStates_Default();
        }

        /// <summary>
        /// Writes each id as its decimal text into the customerID label on that side.
        /// </summary>
        public void SetCustomersIds(int leftCustomerId, int rightCustomerId)
        {
            _leftCustomerStatescustomerID.TextRenderer.Text = leftCustomerId.ToString();
            _rightCustomerStatescustomerID.TextRenderer.Text = rightCustomerId.ToString();
        }

        /// <summary>
        /// A null argument leaves that side's dish placeholder untouched, so one side can be
        /// updated alone.
        /// </summary>
        public void SetBubbleChatDishImages(WebImageNode leftDishImg, WebImageNode rightDishImg)
        {
            if (leftDishImg != null)
            {
                _leftBubbleStatesrightCustomerDishPlaceholder.SetSingleChild(leftDishImg);
            }

            if (rightDishImg != null)
            {
                _rightBubbleStatesrightCustomerDishPlaceholder.SetSingleChild(rightDishImg);
            }
        }

        /// <summary>
        /// Both texts are assigned as given, with no null check.
        /// </summary>
        public void SetBubbleChatDishTips( string leftDishTip, string rightDishTip)
        {
            _leftBubbleStatesbubbleTipsTxt.TextRenderer.Text = leftDishTip;
            _rightBubbleStatesbubbleTipsTxt.TextRenderer.Text = rightDishTip;
        }

        /// <summary>
        /// Null controls are skipped. Non-null ones are added with AddChild to that side's
        /// cooking-points placeholder.
        /// </summary>
        public void SetBubbleChatDishesCraftingPoints(UiControl leftDishCraftingPoints, UiControl rightDishCraftingPoints)
        {
            if (leftDishCraftingPoints != null)
            {
                _leftBubbleStatescookingPointsPlaceholder.AddChild(leftDishCraftingPoints);
            }

            if (rightDishCraftingPoints != null)
            {
                _rightBubbleStatescookingPointsPlaceholder.AddChild(rightDishCraftingPoints);
            }
        }

        /// <summary>
        /// View maps to View and ShopAndPrep maps to ShopAndPrep; every other value, Prep included,
        /// maps to Prep. The left state drives _bubbleBtnStates and the right state drives
        /// _bubbleBtnbubbleBtnStates.
        /// </summary>
        public void SetBubbleChatButtonsState(CraftItemCompletionStates leftBtnState, CraftItemCompletionStates rightBtnState)
        {
            if (leftBtnState == CraftItemCompletionStates.View)
            {
                BubbleBtnStates_View();
            }
            else if (leftBtnState == CraftItemCompletionStates.ShopAndPrep)
            {
                BubbleBtnStates_ShopAndPrep();
            }
            else
            {
                BubbleBtnStates_Prep();
            }

            if (rightBtnState == CraftItemCompletionStates.View)
            { 
                BubbleBtnbubbleBtnStates_View();
            }
            else if (rightBtnState == CraftItemCompletionStates.ShopAndPrep)
            {
                BubbleBtnbubbleBtnStates_ShopAndPrep();
            }
            else
            {
                BubbleBtnbubbleBtnStates_Prep();
            }
        }

        /// <summary>
        /// Left customer goes to Default and its bubble to Tips. The right customer gets SelectLeft
        /// and its bubble goes back to Default, so only the left bubble shows tips.
        /// </summary>
        public void LeftCustomerDishSelected()
        {
            LeftCustomerStates_Default();
            LeftBubbleStates_Tips();

            RightCustomerStates_SelectLeft();
            RightBubbleStates_Default();
        }

        /// <summary>
        /// Mirror of LeftCustomerDishSelected: the right bubble shows tips and the left customer
        /// gets SelectRight.
        /// </summary>
        public void RightCustomerDishSelected()
        {
            LeftCustomerStates_SelectRight();
            LeftBubbleStates_Default();

            RightCustomerStates_Default();
            RightBubbleStates_Tips();
        }

        /// <summary>
        /// Both customers get their select state and both bubbles go to Default, so neither bubble
        /// shows tips.
        /// </summary>
        public void NoOrderedDishSelected()
        {
            LeftCustomerStates_SelectRight();
            LeftBubbleStates_Default();

            RightCustomerStates_SelectLeft();
            RightBubbleStates_Default();
        }

        /// <summary>
        /// Starts the intro on both customers and both bubbles at once, and completes when all four
        /// posts complete.
        /// </summary>
        public Task PlayCustomersIntroAnimationAsync(CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _leftCustomerStates.PostStateMachineEventAsync(States.Intro, disposeToken),
                _leftBubbleStates.PostStateMachineEventAsync(States.Intro, disposeToken),

                _rightCustomerStates.PostStateMachineEventAsync(States.Intro, disposeToken),
                _rightBubbleStates.PostStateMachineEventAsync(States.Intro, disposeToken)
                );
        }

        /// <summary>
        /// Intro for the left customer and its bubble only; the right side is not touched.
        /// </summary>
        public Task PlayLeftCustomerIntroAnimationAsync( CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _leftCustomerStates.PostStateMachineEventAsync(States.Intro, disposeToken),
                _leftBubbleStates.PostStateMachineEventAsync(States.Intro, disposeToken)
                );

        }

        /// <summary>
        /// Same as the left intro, except the bubble gets TipsIntro so it opens showing the tip.
        /// </summary>
        public Task PlayLeftCustomerIntroTipsAnimationAsync(CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _leftCustomerStates.PostStateMachineEventAsync(States.Intro, disposeToken),
                _leftBubbleStates.PostStateMachineEventAsync(States.TipsIntro, disposeToken)
                );

        }

        /// <summary>
        /// Intro for the right customer and its bubble only.
        /// </summary>
        public Task PlayRightCustomerIntroAnimationAsync( CancellationToken disposeToken)
        {
            return Task.WhenAll(

                _rightCustomerStates.PostStateMachineEventAsync(States.Intro, disposeToken),
                _rightBubbleStates.PostStateMachineEventAsync(States.Intro, disposeToken)
                );

        }
        /// <summary>
        /// Right side counterpart of the tips intro.
        /// </summary>
        public Task PlayRightCustomerIntroTipsAnimationAsync(CancellationToken disposeToken)
        {
            return Task.WhenAll(

                _rightCustomerStates.PostStateMachineEventAsync(States.Intro, disposeToken),
                _rightBubbleStates.PostStateMachineEventAsync(States.TipsIntro, disposeToken)
                );

        }


        /// <summary>
        /// The customer gets the shared Outro event, while the bubble gets the side-specific
        /// OutroLeft.
        /// </summary>
        public Task PlayLeftCustomerOutroAnimationAsync(CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _leftCustomerStates.PostStateMachineEventAsync(States.Outro, disposeToken),
                _leftBubbleStates.PostStateMachineEventAsync(States.OutroLeft, disposeToken)
                );
        }

        /// <summary>
        /// The customer gets Outro and the bubble gets OutroRight.
        /// </summary>
        public Task PlayRightCustomerOutroAnimationAsync(CancellationToken disposeToken)
        {
            return Task.WhenAll(
                _rightCustomerStates.PostStateMachineEventAsync(States.Outro, disposeToken),
                _rightBubbleStates.PostStateMachineEventAsync(States.OutroRight, disposeToken)
                );
        }

        #region State methods
        /// <summary>
        /// Each method in this region calls SendEvent on one node's state machine with one constant
        /// and returns nothing to await. Unlike the Post…Async methods above, none of them lets the
        /// caller wait for an animation to finish.
        /// </summary>
        public void LeftCustomerStates_Empty()
        {

            _leftCustomerStates.StateMachine.SendEvent(States.Empty);
        }

        public void LeftCustomerStates_Intro()
        {

            _leftCustomerStates.StateMachine.SendEvent(States.Intro);
        }

        public void LeftCustomerStates_Outro()
        {

            _leftCustomerStates.StateMachine.SendEvent(States.Outro);
        }

        public void LeftCustomerStates_SelectRight()
        {

            _leftCustomerStates.StateMachine.SendEvent(States.SelectRight);
        }

        public void LeftCustomerStates_Default()
        {

            _leftCustomerStates.StateMachine.SendEvent(States.Default);
        }

        public void RightCustomerStates_Empty()
        {

            _rightCustomerStates.StateMachine.SendEvent(States.Empty);
        }

        public void RightCustomerStates_Intro()
        {

            _rightCustomerStates.StateMachine.SendEvent(States.Intro);
        }

        public void RightCustomerStates_Outro()
        {

            _rightCustomerStates.StateMachine.SendEvent(States.Outro);
        }

        public void RightCustomerStates_SelectLeft()
        {

            _rightCustomerStates.StateMachine.SendEvent(States.SelectLeft);
        }

        public void RightCustomerStates_Default()
        {

            _rightCustomerStates.StateMachine.SendEvent(States.Default);
        }

        public void DishLeftAnimationStates_Empty()
        {

            _dishLeftAnimationStates.StateMachine.SendEvent(States.Empty);
        }

        public void DishLeftAnimationStates_Default()
        {

            _dishLeftAnimationStates.StateMachine.SendEvent(States.Default);
        }

        public void DishLeftAnimationStates_Intro()
        {

            _dishLeftAnimationStates.StateMachine.SendEvent(States.Intro);
        }

        public void DishLeftAnimationStates_Outro()
        {

            _dishLeftAnimationStates.StateMachine.SendEvent(States.Outro);
        }

        /// <summary>
        /// Targets the button's own state machine, not the _dishLeftAnimationStates holder that
        /// wraps it.
        /// </summary>
        public void DishLeftBtn_Up()
        {

            _dishLeftBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Used by HideArrows together with DishRightBtn_Hide.
        /// </summary>
        public void DishLeftBtn_Hide()
        {

            _dishLeftBtn.StateMachine.SendEvent(States.Hide);
        }

        public void DishRightAnimationStates_Empty()
        {

            _dishRightAnimationStates.StateMachine.SendEvent(States.Empty);
        }

        public void DishRightAnimationStates_Default()
        {

            _dishRightAnimationStates.StateMachine.SendEvent(States.Default);
        }

        public void DishRightAnimationStates_Intro()
        {

            _dishRightAnimationStates.StateMachine.SendEvent(States.Intro);
        }

        public void DishRightAnimationStates_Outro()
        {

            _dishRightAnimationStates.StateMachine.SendEvent(States.Outro);
        }

        public void DishRightBtn_Up()
        {

            _dishRightBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Used by HideArrows together with DishLeftBtn_Hide.
        /// </summary>
        public void DishRightBtn_Hide()
        {

            _dishRightBtn.StateMachine.SendEvent(States.Hide);

        }

        public void RightBubbleStates_Empty()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.Empty);
        }

        public void RightBubbleStates_Intro()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.Intro);
        }

        /// <summary>
        /// Switches the right bubble to showing its tip, as RightCustomerDishSelected does.
        /// </summary>
        public void RightBubbleStates_Tips()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.Tips);
        }

        public void RightBubbleStates_OutroRight()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.OutroRight);
        }

        public void RightBubbleStates_Default()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.Default);
        }

        public void RightBubbleStates_TipsDefault()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.TipsDefault);
        }

        public void RightBubbleStates_TipsIntro()
        {

            _rightBubbleStates.StateMachine.SendEvent(States.TipsIntro);
        }

        /// <summary>
        /// Acts on the right bubble's button (_btn_leftbubbleBtn), despite the "Left" in its name.
        /// </summary>
        public void BtnLeftbubbleBtn_Up()
        {

            _btn_leftbubbleBtn.StateMachine.SendEvent(States.Up);
        }

        public void BubbleBtnbubbleBtnStates_Empty()
        {

            _bubbleBtnbubbleBtnStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        /// Prep, View and ShopAndPrep here are driven for the right side by
        /// SetBubbleChatButtonsState.
        /// </summary>
        public void BubbleBtnbubbleBtnStates_Prep()
        {

            _bubbleBtnbubbleBtnStates.StateMachine.SendEvent(States.Prep);
        }

        public void BubbleBtnbubbleBtnStates_View()
        {

            _bubbleBtnbubbleBtnStates.StateMachine.SendEvent(States.View);
        }

        public void BubbleBtnbubbleBtnStates_ShopAndPrep()
        {

            _bubbleBtnbubbleBtnStates.StateMachine.SendEvent(States.ShopAndPrep);
        }

        public void LeftBubbleStates_Empty()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.Empty);
        }

        public void LeftBubbleStates_Intro()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.Intro);
        }

        /// <summary>
        /// Switches the left bubble to showing its tip, as LeftCustomerDishSelected does.
        /// </summary>
        public void LeftBubbleStates_Tips()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.Tips);
        }

        public void LeftBubbleStates_OutroLeft()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.OutroLeft);
        }

        public void LeftBubbleStates_Default()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.Default);
        }

        public void LeftBubbleStates_TipsDefault()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.TipsDefault);
        }

        public void LeftBubbleStates_TipsIntro()
        {

            _leftBubbleStates.StateMachine.SendEvent(States.TipsIntro);
        }

        /// <summary>
        /// Acts on the left bubble's button.
        /// </summary>
        public void BubbleBtn_Up()
        {

            _bubbleBtn.StateMachine.SendEvent(States.Up);
        }

        public void BubbleBtnStates_Empty()
        {

            _bubbleBtnStates.StateMachine.SendEvent(States.Empty);
        }

        /// <summary>
        /// Prep, View and ShopAndPrep here are driven for the left side by
        /// SetBubbleChatButtonsState.
        /// </summary>
        public void BubbleBtnStates_Prep()
        {

            _bubbleBtnStates.StateMachine.SendEvent(States.Prep);
        }

        public void BubbleBtnStates_View()
        {

            _bubbleBtnStates.StateMachine.SendEvent(States.View);
        }

        public void BubbleBtnStates_ShopAndPrep()
        {

            _bubbleBtnStates.StateMachine.SendEvent(States.ShopAndPrep);
        }
        #endregion


        /// <summary>
        /// Resolves every node field in two tiers. The first tier searches the whole scene object.
        /// Each later lookup searches inside a field set above it, so the order matters. The chain
        /// _rightBubbleStates to _btn_left to _btn_leftbubbleBtn to _bubbleBtnbubbleBtnStates only
        /// works top to bottom. The base call runs last, once all fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _leftCustomerStates = _sceneObject.FindById<ControlNode>("leftCustomerStates");
            _rightCustomerStates = _sceneObject.FindById<ControlNode>("rightCustomerStates");
            _dishLeftAnimationStates = _sceneObject.FindById<ControlNode>("dishLeftAnimationStates");
            _dishRightAnimationStates = _sceneObject.FindById<ControlNode>("dishRightAnimationStates");
            _craftItemPlaceholder = _sceneObject.FindById<ControlNode>("craftItemPlaceholder");
            _resourceContainer = _sceneObject.FindById<LinearLayoutGroupNode>("resourceContainer");
            _animCardPlaceholder = _sceneObject.FindById<ControlNode>("animCardPlaceholder");
            _rightBubbleStates = _sceneObject.FindById<ControlNode>("rightBubbleStates");
            _leftBubbleStates = _sceneObject.FindById<ControlNode>("leftBubbleStates");

            // Scoped lookups: ids such as "customerID", "bubbleTipsTxt" and
            // "cookingPointsPlaceholder" exist under both sides, so searching inside the side's
            // parent node picks the right one.
            _customerLeft = _leftCustomerStates.FindById<ContainerNode>("customerLeft");
            _customerRight = _rightCustomerStates.FindById<ContainerNode>("customerRight");
            _dishLeftBtn = _dishLeftAnimationStates.FindById<ButtonNode>("dishLeftBtn");
            _dishRightBtn = _dishRightAnimationStates.FindById<ButtonNode>("dishRightBtn");
            _btn_left = _rightBubbleStates.FindById<RenderStatesNode>("btn_left");
            _bubbleBtn = _leftBubbleStates.FindById<ButtonNode>("bubbleBtn");
            _leftCustomerStatescustomerID = _leftCustomerStates.FindById<BitmapTextNode>("customerID");
            _rightCustomerStatescustomerID = _rightCustomerStates.FindById<BitmapTextNode>("customerID");
            _rightBubbleStatesrightCustomerDishPlaceholder = _rightBubbleStates.FindById<ContainerNode>("rightCustomerDishPlaceholder");
            _leftBubbleStatesrightCustomerDishPlaceholder = _leftBubbleStates.FindById<ContainerNode>("rightCustomerDishPlaceholder");
            _rightBubbleStatescookingPointsPlaceholder = _rightBubbleStates.FindById<RenderStatesNode>("cookingPointsPlaceholder");
            _leftBubbleStatescookingPointsPlaceholder = _leftBubbleStates.FindById<RenderStatesNode>("cookingPointsPlaceholder");
            _rightBubbleStatesbubbleTipsTxt = _rightBubbleStates.FindById<BitmapTextNode>("bubbleTipsTxt");
            _leftBubbleStatesbubbleTipsTxt = _leftBubbleStates.FindById<BitmapTextNode>("bubbleTipsTxt");
            // A second "bubbleBtn" under _btn_left, separate from _bubbleBtn, which was found
            // under _leftBubbleStates.
            _btn_leftbubbleBtn = _btn_left.FindById<ButtonNode>("bubbleBtn");
            // Both "bubbleBtnStates" lookups depend on the button fields resolved just above.
            _bubbleBtnStates = _bubbleBtn.FindById<ControlNode>("bubbleBtnStates");
            _bubbleBtnbubbleBtnStates = _btn_leftbubbleBtn.FindById<ControlNode>("bubbleBtnStates");

            base.InitializeComponents();
        }
    }
}
