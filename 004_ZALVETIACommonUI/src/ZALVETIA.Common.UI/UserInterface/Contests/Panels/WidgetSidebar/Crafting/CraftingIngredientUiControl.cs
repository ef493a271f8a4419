/*
 * Drives one ingredient card built from the "ingredients.object" scene: it shows badges, a star
 * rating and an amount, and reports its image slot's width. InitializeComponents resolves the
 * scene nodes, and OnInitialize then builds a five-entry table that maps a star count to its state
 * method. Every display method sends one named event from States to one node's state machine.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Crafting
{
    [SceneResource("WidgetSidebar/Widgets/ingredients.object")]
    [NotUniquePerMoment(20)]
    public class CraftingIngredientUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Indexed by stars minus one, so entry 0 is the one-star state and entry 4 the five-star
        /// state.
        /// </summary>
        private Action[] _starsStates;

        protected ControlNode _specialStates;
        protected ContainerNode _ingredientsPlaceholder;
        protected ControlNode _starStates;
        protected ControlNode _newStates;
        protected MultilineBitmapTextNode _amountTxt;

        public ContainerNode ImagePlaceholder => _ingredientsPlaceholder;

        public CraftingIngredientUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// SetStarsAmount reads this array, so it must not be called before OnInitialize has run.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
          
            _starsStates = new Action[]
            {
                StarStates_1star,
                StarStates_2stars,
                StarStates_3stars,
                StarStates_4stars,
                StarStates_5stars,
            };
        }
       
        public void ShowSpecialBadge()
        {
            SpecialStates_Show();
        }

        public void ShowNewBadge()
        {
            NewStates_Show();
        }

        /// <summary>
        /// Shows the count as plain digits; for example 12 becomes "12".
        /// </summary>
        public void SetMultiplier([NotNull] int count)
        {
            _amountTxt.TextRenderer.Text = Convert.ToString(count);
        }

        /// <summary>
        /// Counts outside 1 to the table length (5), such as 0, 6 or negatives, are ignored and
        /// leave the current star state unchanged. For example, stars = 3 invokes index 2,
        /// StarStates_3stars, which sends "3stars".
        /// </summary>
        public void SetStarsAmount(int stars)
        {
            if (stars >= 1 && stars <= _starsStates.Length)
            {
                _starsStates[stars - 1].Invoke();
            }
        }        
        
        /// <summary>
        /// Measured from the placeholder's current bounding rectangle, so the value follows
        /// whatever content and layout it holds at call time.
        /// </summary>
        public int GetContainerWidth()
        {
            return _ingredientsPlaceholder.BoundingRect.Width;
        }

        #region Control Display

        /// <summary>
        /// Event names for the card's state machines; they must match the state names in the scene
        /// resource.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string N1star = "1star";
            public const string N2stars = "2stars";
            public const string N3stars = "3stars";
            public const string N4stars = "4stars";
            public const string N5stars = "5stars";
        }

        public void SpecialStates_Hide() => _specialStates.StateMachine.SendEvent(States.Hide);
        public void SpecialStates_Show() => _specialStates.StateMachine.SendEvent(States.Show);
        
        public void StarStates_1star() => _starStates.StateMachine.SendEvent(States.N1star); 
        public void StarStates_2stars() => _starStates.StateMachine.SendEvent(States.N2stars);
        public void StarStates_3stars() => _starStates.StateMachine.SendEvent(States.N3stars);
        public void StarStates_4stars() => _starStates.StateMachine.SendEvent(States.N4stars);
        public void StarStates_5stars() => _starStates.StateMachine.SendEvent(States.N5stars);
        
        public void NewStates_Hide() => _newStates.StateMachine.SendEvent(States.Hide);
        public void NewStates_Show() => _newStates.StateMachine.SendEvent(States.Show);
        #endregion

        /// <summary>
        /// All nodes are looked up at the top level of the scene object before the base
        /// initialization runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _specialStates = _sceneObject.FindById<ControlNode>("specialStates");
            _ingredientsPlaceholder = _sceneObject.FindById<ContainerNode>("ingredientsPlaceholder");
            _starStates = _sceneObject.FindById<ControlNode>("starStates");
            _newStates = _sceneObject.FindById<ControlNode>("newStates");
            _amountTxt = _sceneObject.FindById<MultilineBitmapTextNode>("amountTxt");

            base.InitializeComponents();
        }
    }
}
