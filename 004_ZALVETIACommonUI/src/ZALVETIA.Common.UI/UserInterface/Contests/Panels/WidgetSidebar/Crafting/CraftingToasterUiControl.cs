/*
 * Runs the crafting toaster from the "craftingToaster.object" scene, which switches between an
 * ingredients view and a meal view. InitializeComponents finds the holders, and
 * InitializeScrollArea then moves the ingredients holder into a new horizontal scroll area.
 * SetScrollingArea sizes that area from the current card count. The click event, SetScrollingArea
 * and Dispose all use the scroll area, so InitializeScrollArea must run after InitializeComponents
 * and before subscribing or sizing. Meal cards go into one of two holders, depending on whether
 * the meal is ordered.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Crafting
{
    [SceneResource("WidgetSidebar/Widgets/craftingToaster.object")]
    public class CraftingToasterUiControl : UiControl
    {
        /// <summary>
        /// The number of cards that fit without scrolling. Because it is fractional, scrolling
        /// starts at 3 cards.
        /// </summary>
        private const double ToasterVisibleCardCapacity = 2.8;
        /// <summary>
        /// Added to each card's width when the scroll distance is computed.
        /// </summary>
        private const int ItemMargin = 25;
        private ScrollAreaNode _ingredientsScrollArea;

        /// <summary>
        /// Forwards subscriptions to the scroll area; adding a handler before InitializeScrollArea
        /// dereferences null.
        /// </summary>
        public event Action<WidgetNode, AbstractTouchEvent> IngredientsScrollAreaClicked
        {
            add => _ingredientsScrollArea.TouchEvent += value;
            remove => _ingredientsScrollArea.TouchEvent -= value;
        }
        protected ControlNode _toasterStates;
        protected LinearLayoutGroupNode _ingredientsHolder;
        protected WidgetNode _swipeArea;
        protected LinearLayoutGroupNode _mealHolder;
        protected LinearLayoutGroupNode _orderedHolder;
        public LinearLayoutGroupNode IngredientsHolder => _ingredientsHolder;

        public CraftingToasterUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        #region Control Display

        public static class States
        {
            public const string Ingredients = "ingredients";
            public const string Meal = "meal";
            public const string MealOrdered = "mealOrdered";
        }        
        
        public void SetIngredientsState() => ToasterStates_Ingredients();
        public void SetMealsState(bool isOrdered)
        {
            if (isOrdered)
            {
                ToasterStates_MealOrdered();
            }
            else
            {
                ToasterStates_Meal();   
            }
        }
        
        public void ToasterStates_Ingredients() =>
            _toasterStates.StateMachine.SendEvent(States.Ingredients);

        public void ToasterStates_Meal() =>
            _toasterStates.StateMachine.SendEvent(States.Meal);
        public void ToasterStates_MealOrdered() =>
            _toasterStates.StateMachine.SendEvent(States.MealOrdered);
        #endregion
        
        /// <summary>
        /// The holder is detached from its parent and wrapped in the scroll area, which takes its
        /// place in the same parent. The cast throws if the parent is not a ContainerNode.
        /// </summary>
        public void InitializeScrollArea()
        {
            _ingredientsScrollArea = new ScrollAreaNode(Game, Size.Empty, ScrollDirections.OnlyHorizontal);
            
            var parent = (ContainerNode)_ingredientsHolder.Parent;
            parent.RemoveChild(_ingredientsHolder);
            _ingredientsScrollArea.AddContent(_ingredientsHolder);

            parent.AddChild(_ingredientsScrollArea);
        }


        /// <summary>
        /// ContentSize holds only the extra width beyond the visible cards. For example, 4 cards of
        /// width 75 give (4 - 2.8) * (75 + 25) = 120 pixels of scroll. With 2 or fewer cards,
        /// scrolling is disabled and both the size and the touch area shrink to zero.
        /// </summary>
        public void SetScrollingArea(int itemWidth)
        {
            var cardCount = _ingredientsHolder.Children.Count;

            if (cardCount > ToasterVisibleCardCapacity)
            {
                var scrollArea = (int)((cardCount - ToasterVisibleCardCapacity) * (itemWidth + ItemMargin));
                _ingredientsScrollArea.Disabled = false;
                _ingredientsScrollArea.ContentSize = new Size(scrollArea, 0);
                _ingredientsScrollArea.TouchableArea =
                    new Rectangle(_ingredientsHolder.BoundingRect.Size()); 
            }
            else
            {
                _ingredientsScrollArea.Disabled = true;
                _ingredientsScrollArea.ContentSize = new Size(0, 0);
                _ingredientsScrollArea.TouchableArea = new Rectangle(_ingredientsScrollArea.ContentSize);
            }

            // Scrolling back to the origin on every call means a rebuilt list never opens part-way
            // along.
            _ingredientsScrollArea.ScrollTo(new Vector2D(0, 0));
        }

        /// <summary>
        /// Both holders are cleared first, so only the controls passed now remain, and all of them
        /// go to the holder chosen by isOrdered.
        /// </summary>
        public void UpdateDishControls([NotNull] IEnumerable<CraftingDishUiControl> itemControls, bool isOrdered)
        {
            _mealHolder.RemoveAllChildren(); 
            _orderedHolder.RemoveAllChildren();  
            
            foreach (CraftingDishUiControl itemControl in itemControls)
            {
                if (isOrdered)
                {
                    _orderedHolder.AddLayoutElementAsChild(itemControl);
                }
                else
                {
                    _mealHolder.AddLayoutElementAsChild(itemControl);
                }
            }
        }

        /// <summary>
        /// After this the child count is zero, so a later SetScrollingArea disables scrolling until
        /// new cards are added.
        /// </summary>
        public void RemoveOldCards()
        {
            _ingredientsHolder.RemoveAllChildren();
        }

        /// <summary>
        /// The null check covers a toaster disposed before InitializeScrollArea created the scroll
        /// area.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _ingredientsScrollArea?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The lookups are nested, so the order matters: the ingredients holder and the swipe area
        /// sit under toasterStates, and both meal holders sit under the swipe area.
        /// </summary>
        protected override void InitializeComponents()
        {
            _toasterStates = _sceneObject.FindById<ControlNode>("toasterStates");

            _ingredientsHolder = _toasterStates.FindById<LinearLayoutGroupNode>("ingredientsHolder");

            _swipeArea = _toasterStates.FindById<WidgetNode>("swipeArea");
            _mealHolder = _swipeArea.FindById<LinearLayoutGroupNode>("mealHolder");
            _orderedHolder = _swipeArea.FindById<LinearLayoutGroupNode>("orderedHolder");

            base.InitializeComponents();
        }
    }
}
