/*
 * Controls one craft item card: its plate, dish, prepare button, ordered label and pantry-select
 * tooltip. Each part is a separate node with its own state machine. SetData picks the button's
 * enabled look and label type from a completion state and stores the ordered flag, which
 * ShowOrderedLabel reads later. The Async methods return the task from posting an event, so a
 * caller can run steps in sequence, such as the plate intro, the dish cloud and then the plate
 * outro. The button's Clicked event is forwarded through CraftButtonClicked from initialization
 * until disposal. All nodes come from id lookups in InitializeComponents.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Crafting.Enums;
    using Slots.Common.Models;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Crafting/CraftPage/craftItem.object")]
    public class CraftPageCraftItemUiControl : UiControl
    {
        /// <summary>
        /// Set only by SetData and read only by ShowOrderedLabel. Until SetData runs it is false,
        /// so the label would be hidden.
        /// </summary>
        private bool _isOrdered;
        /// <summary>
        /// Raised once per click of the craft button. If no handler is attached, a click does
        /// nothing.
        /// </summary>
        public event Action CraftButtonClicked;

        protected BoundsLayoutElementNode _craftItem;
        protected ControlNode             _craftItemStates;
        protected ControlNode             _prepareBtnAnimationStates;
        protected ControlNode             _orderedStates;
        protected ControlNode             _toolTipStates;
        protected ControlNode             _toolTipPantrySelect;
        protected ControlNode             _dish;
        protected ButtonNode              _craftBtn;
        protected RenderStatesNode        _ikNode_1;
        protected ContainerNode           _craftItemImagePlaceholder;
        protected ControlNode             _prepareButtonType;
        protected ControlNode             _prepareBtnSoundStates;
        protected BitmapTextNode          _txtIngredients;
        protected ControlNode             _statesCard;

        public ContainerNode CraftItemImagePlaceholder => _craftItemImagePlaceholder;

        public CraftPageCraftItemUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// CanNotBeCrafted sends DisBase to the button and keeps the Prepare label.
        /// CanBeCraftedWithBuying enables the button and switches to ShopAndPrepare.
        /// CanBeCraftedWithoutBuying enables it with Prepare. Any value outside these three cases
        /// only updates the stored flag and leaves both nodes unchanged.
        /// </summary>
        internal void SetData(CraftItemCompletionStates craftItemState, bool isOrdered)
        {
            _isOrdered = isOrdered;
            switch (craftItemState)
            {
                case CraftItemCompletionStates.CanNotBeCrafted:
                    CraftBtn_DisBase();
                    PrepareButtonType_Prepare();
                    break;
                case CraftItemCompletionStates.CanBeCraftedWithBuying:
                    CraftBtn_Up();
                    PrepareButtonType_ShopAndPrepare();
                    break;
                case CraftItemCompletionStates.CanBeCraftedWithoutBuying:
                    CraftBtn_Up();
                    PrepareButtonType_Prepare();
                    break;
            }
        }

        /// <summary>
        /// Sends the same DisBase event that SetData uses for items that cannot be crafted.
        /// </summary>
        internal void DisableBaseCraftButton()
        {
            CraftBtn_DisBase();
        }

        /// <summary>
        /// Sends Dis, which is a separate event from DisBase. The two are different states in the
        /// button's state machine.
        /// </summary>
        internal void DisableCraftButton()
        {
            CraftBtn_Dis();
        }

        /// <summary>
        /// A null node is ignored. Otherwise the node becomes a child of the placeholder under the
        /// dish node.
        /// </summary>
        internal void SetBackgroundImage(WebImageNode imgNode)
        {
            if (imgNode != null)
            {
                _craftItemImagePlaceholder.AddChild(imgNode);
            }
        }

        /// <summary>
        /// The text is the count followed by one of two suffixes. A count of exactly 1 selects the
        /// first suffix; every other value, including 0 and negative numbers, selects the second.
        /// For example, 3 produces "3" followed by " $".
        /// </summary>
        internal void SetPantrySelectToolTipCount(Int32 count)
        {
            var wordType = count == 1 ? " #" : " $";

            _txtIngredients.ChangeText(count + wordType);
        }

        /// <summary>
        /// Reflects the flag stored by the most recent SetData call. Call SetData first, or the
        /// label shows the previous item's flag or the default of hidden.
        /// </summary>
        internal void ShowOrderedLabel()
        {
            if (_isOrdered)
            {
                OrderedStates_Show();
            }
            else
            {
                OrderedStates_Hide();
            }
        }

        internal void PlayCraftPageIntroAnimation()
        {
            PrepareBtnAnimationStates_Intro();
        }

        /// <summary>
        /// Posts DisCart to the statesCard node nested inside the prepare button's type node. This
        /// is the same event StatesCard_DisCart sends, but here it returns a task the caller can
        /// await.
        /// </summary>
        internal Task TurnOffPantrySelectIndicationOnPrepareButton(CancellationToken disposeToken)
        {
            return _statesCard.PostStateMachineEventAsync(States.DisCart, disposeToken);
        }

        /// <summary>
        /// The intro and outro methods below post to the same tooltip node, so awaiting one before
        /// starting the other keeps them in order.
        /// </summary>
        internal Task PlayPantrySelectTooltipIntroAnimationAsync(CancellationToken disposeToken)
        {
            return _toolTipPantrySelect.PostStateMachineEventAsync(States.Intro, disposeToken);
        }

        internal Task PlayPantrySelectTooltipOutroAnimationAsync(CancellationToken disposeToken)
        {
            return _toolTipPantrySelect.PostStateMachineEventAsync(States.Outro, disposeToken);
        }

        internal Task PlayCraftButtonOutroAnimationAsync(CancellationToken disposeToken)
        {
            return _prepareBtnAnimationStates.PostStateMachineEventAsync(States.Outro, disposeToken);
        }

        internal Task PlayCraftPlateIntroAnimationAsync(CancellationToken disposeToken)
        {
            return _craftItemStates.PostStateMachineEventAsync(States.Intro, disposeToken);
        }

        /// <summary>
        /// Sends Empty only after the outro post has completed. If the awaited task faults or is
        /// canceled, the exception propagates and the plate is not set to Empty.
        /// </summary>
        internal async Task PlayCraftPlateOutroAnimationAsync(CancellationToken disposeToken)
        {
            await _craftItemStates.PostStateMachineEventAsync(States.Outro, disposeToken);
            CraftItemStates_Empty();
        }

        internal Task PlayCraftDishCloudAnimationAsync(CancellationToken disposeToken)
        {
            return _dish.PostStateMachineEventAsync(States.Craft, disposeToken);
        }

        internal void SetDefaultState()
        {
            PrepareBtnAnimationStates_Default();
        }

        /// <summary>
        /// The subscription is made here rather than in the constructor because _craftBtn is
        /// assigned during component initialization.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _craftBtn.Clicked += OnCraftBtnClicked;
        }

        /// <summary>
        /// Bridges the button's Clicked event to the public CraftButtonClicked event, so callers
        /// never need to touch the button node.
        /// </summary>
        private void OnCraftBtnClicked()
        {
            CraftButtonClicked?.Invoke();
        }

        /// <summary>
        /// The handler is detached whatever the value of disposing, so the button stops calling
        /// into this control. Base disposal runs after that.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            _craftBtn.Clicked -= OnCraftBtnClicked;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each lookup searches beneath a node found earlier, so the order matters. For example,
        /// TxtIngredients is found under ikNode_1, which is under toolTipPantrySelect, which is
        /// under craftItem. Likewise craftItemImagePlaceholder is under dish, which is under
        /// craftItemStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _craftItem                 = _sceneObject.FindById<BoundsLayoutElementNode>("craftItem");
            _craftItemStates           = _craftItem.FindById<ControlNode>("craftItemStates");
            _prepareBtnAnimationStates = _craftItem.FindById<ControlNode>("prepareBtnAnimationStates");
            _orderedStates             = _craftItem.FindById<ControlNode>("orderedStates");
            _toolTipStates             = _craftItem.FindById<ControlNode>("toolTipStates");
            _toolTipPantrySelect       = _craftItem.FindById<ControlNode>("toolTipPantrySelect");
            _dish                      = _craftItemStates.FindById<ControlNode>("dish");
            _craftBtn                  = _prepareBtnAnimationStates.FindById<ButtonNode>("craftBtn");
            _ikNode_1                  = _toolTipPantrySelect.FindById<RenderStatesNode>("ikNode_1");
            _craftItemImagePlaceholder = _dish.FindById<ContainerNode>("craftItemImagePlaceholder");
            _prepareButtonType         = _craftBtn.FindById<ControlNode>("prepareButtonType");
            _prepareBtnSoundStates     = _craftBtn.FindById<ControlNode>("prepareBtnSoundStates");
            _txtIngredients            = _ikNode_1.FindById<BitmapTextNode>("TxtIngredients");
            _statesCard         = _prepareButtonType.FindById<ControlNode>("statesCard");

            base.InitializeComponents();
        }

        #region Send_Event_Commands

        public void CraftItemStates_Static()
        {
            _craftItemStates.StateMachine.SendEvent(States.Static);
        }

        public void CraftItemStates_Intro()
        {
            _craftItemStates.StateMachine.SendEvent(States.Intro);
        }

        public void CraftItemStates_Outro()
        {
            _craftItemStates.StateMachine.SendEvent(States.Outro);
        }

        public void CraftItemStates_Empty()
        {
            _craftItemStates.StateMachine.SendEvent(States.Empty);
        }

        public void Dish_Empty()
        {
            _dish.StateMachine.SendEvent(States.Empty);
        }

        public void Dish_Craft()
        {
            _dish.StateMachine.SendEvent(States.Craft);
        }

        public void PrepareBtnAnimationStates_Empty()
        {
            _prepareBtnAnimationStates.StateMachine.SendEvent(States.Empty);
        }

        public void PrepareBtnAnimationStates_Default()
        {
            _prepareBtnAnimationStates.StateMachine.SendEvent(States.Default);
        }

        public void PrepareBtnAnimationStates_Intro()
        {
            _prepareBtnAnimationStates.StateMachine.SendEvent(States.Intro);
        }

        public void PrepareBtnAnimationStates_Outro()
        {
            _prepareBtnAnimationStates.StateMachine.SendEvent(States.Outro);
        }

        public void CraftBtn_Up()
        {
            _craftBtn.StateMachine.SendEvent(States.Up);
        }

        public void CraftBtn_DisBase()
        {
            _craftBtn.StateMachine.SendEvent(States.DisBase);
        }

        public void CraftBtn_Dis()
        {
            _craftBtn.StateMachine.SendEvent(States.Dis);
        }

        public void PrepareButtonType_Prepare()
        {
            _prepareButtonType.StateMachine.SendEvent(States.Prepare);
        }

        public void PrepareButtonType_ShopAndPrepare()
        {
            _prepareButtonType.StateMachine.SendEvent(States.ShopAndPrepare);
        }

        /// <summary>
        /// The statesCard node sits inside prepareButtonType, which is inside the craft button. Its
        /// events therefore act on part of the button.
        /// </summary>
        public void StatesCard_IntroBtn()
        {
            _statesCard.StateMachine.SendEvent(States.IntroBtn);
        }

        public void StatesCard_StaticBtn()
        {
            _statesCard.StateMachine.SendEvent(States.StaticBtn);
        }

        public void StatesCard_DisCart()
        {
            _statesCard.StateMachine.SendEvent(States.DisCart);
        }

        public void PrepareBtnSoundStates_Empty()
        {
            _prepareBtnSoundStates.StateMachine.SendEvent(States.Empty);
        }

        public void PrepareBtnSoundStates_On()
        {
            _prepareBtnSoundStates.StateMachine.SendEvent(States.On);
        }

        public void OrderedStates_Hide()
        {
            _orderedStates.StateMachine.SendEvent(States.Hide);
        }

        public void OrderedStates_Show()
        {
            _orderedStates.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// The tooltip node only has numbered intro and outro events, which are separate from the
        /// pantry-select tooltip's Intro and Outro.
        /// </summary>
        public void ToolTipStates_Empty()
        {
            _toolTipStates.StateMachine.SendEvent(States.Empty);
        }

        public void ToolTipStates_Intro1()
        {
            _toolTipStates.StateMachine.SendEvent(States.Intro1);
        }

        public void ToolTipStates_Intro2()
        {
            _toolTipStates.StateMachine.SendEvent(States.Intro2);
        }

        public void ToolTipStates_Outro1()
        {
            _toolTipStates.StateMachine.SendEvent(States.Outro1);
        }

        public void ToolTipStates_Outro2()
        {
            _toolTipStates.StateMachine.SendEvent(States.Outro2);
        }

        public void ToolTipPantrySelect_Empty()
        {
            _toolTipPantrySelect.StateMachine.SendEvent(States.Empty);
        }

        public void ToolTipPantrySelect_Static()
        {
            _toolTipPantrySelect.StateMachine.SendEvent(States.Static);
        }

        public void ToolTipPantrySelect_Intro()
        {
            _toolTipPantrySelect.StateMachine.SendEvent(States.Intro);
        }

        public void ToolTipPantrySelect_Outro()
        {
            _toolTipPantrySelect.StateMachine.SendEvent(States.Outro);
        }

        #endregion

        /// <summary>
        /// A single set of event names shared by all the card's nodes. For example, Empty is sent
        /// to the plate, dish, button animation, sound, tooltip and pantry-select nodes. Each value
        /// must match the event name in that node's state machine.
        /// </summary>
        public static class States
        {
            public const string Static         = "static";
            public const string Intro          = "intro";
            public const string Outro          = "outro";
            public const string Empty          = "empty";
            public const string Craft          = "craft";
            public const string Default        = "default";
            public const string Up             = "up";
            public const string DisBase        = "disBase";
            public const string Dis            = "dis";
            public const string Prepare        = "prepare";
            public const string ShopAndPrepare = "shopAndPrepare";
            public const string IntroBtn       = "introBtn";
            public const string StaticBtn      = "staticBtn";
            public const string DisCart        = "disCart";
            public const string On             = "on";
            public const string Hide           = "hide";
            public const string Show           = "show";
            public const string Intro1         = "intro1";
            public const string Intro2         = "intro2";
            public const string Outro1         = "outro1";
            public const string Outro2         = "outro2";
        }
    }
}
