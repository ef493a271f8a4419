/*
 * Drives one meal card built from the "meals.object" scene: it fills the card's image and hat
 * slots, animates its progress bar, and switches its visual state machines. InitializeComponents
 * looks up every node first, and all other members dereference those nodes, so they only work
 * after it has run. Each display method sends a named event from States to the state machine of
 * one node. The three ribbon methods pass through to the crafting points control, but only when
 * that control is a CraftPointsBenefitIconUiControl; any other control, or none, makes them do
 * nothing.
 */
using ZALVETIA.Common.UI.UserInterface.BenefitIcons.Icons;
using JetBrains.Annotations;
using Monosyne.Actions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

using System.Threading;
using System.Threading.Tasks;

using static Monosyne.Ext.ActionExtensions;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Crafting
{
    [SceneResource("WidgetSidebar/Widgets/meals.object")]
    [NotUniquePerMoment(3)]
    public class CraftingDishUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Passed as the duration of the progress bar animation in SetProgressAnimatedAsync.
        /// </summary>
        private const int AnimationDuration = 1000;
        /// <summary>
        /// Holds the control last given to SetCraftingPoints so the ribbon methods can reach it;
        /// stays null until then.
        /// </summary>
        private UiControl _craftingPointsControl;


        protected ContainerNode _mealsPlaceholder;
        protected ContainerNode _hatPlaceholder;
        protected ProgressBarNode _progressBar;
        protected ControlNode _cardStates;
        protected ControlNode _bubbleTips;
        protected ControlNode _colorState;
        protected ControlNode _checkMarkStates;
        protected BitmapTextNode _tipsText;
        protected RenderStatesNode _v;

        public ContainerNode MealsPlaceholder => _mealsPlaceholder;

        public CraftingDishUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Each call adds another child to the meals placeholder; earlier images are not removed
        /// here.
        /// </summary>
        public void SetImage(WebImageNode image)
        {
            _mealsPlaceholder.AddChild(image);
        }

        /// <summary>
        /// The field keeps only the latest control, and the ribbon methods act on that one.
        /// </summary>
        public void SetCraftingPoints([NotNull] UiControl craftingPointsControl)
        {
            _craftingPointsControl = craftingPointsControl;
            _hatPlaceholder.AddChild(_craftingPointsControl);
        }
        

        public void SetBubblechatTip([NotNull] string tip)
        {
            _tipsText.TextRenderer.Text = tip;
        }
        

        /// <summary>
        /// The colour is chosen by exact float equality, so only a value of exactly 1f turns the
        /// bar green; 0.999f stays blue.
        /// </summary>
        public Task SetProgressAnimatedAsync(float value, CancellationToken token)
        {
           
            if (value == 1f)
            {
                ColorState_Green();
            }
            else
            {
                ColorState_Blue();
            }
           
            // Animates from the bar's current numeric value rather than from zero, so a bar at 0.4
            // moving to 0.7 covers only that gap.
            var animateProgressBar = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value, AnimationDuration);
            // The returned task belongs to the bar's action, and the token is handed on to it.
            return _progressBar.StartActionAsync(animateProgressBar, token);
        }

        /// <summary>
        /// The type pattern also fails on null, so calling this before SetCraftingPoints is a
        /// no-op.
        /// </summary>
        public void ShowCraftingHatAsUsual()
        {
            if (_craftingPointsControl is CraftPointsBenefitIconUiControl craftPointsControl)
            {
                craftPointsControl.RibbonAndDoubleAnimation_CraftingHatUsual();
            }
        }

        public void ShowRibbonAnimation()
        {
            if (_craftingPointsControl is CraftPointsBenefitIconUiControl craftPointsControl)
            {
                craftPointsControl.RibbonAndDoubleAnimation_ShowRibbon();
            }
        }

        public void MoveRibbonToHatAnimation()
        {
            if (_craftingPointsControl is CraftPointsBenefitIconUiControl craftPointsControl)
            {
                craftPointsControl.RibbonAndDoubleAnimation_MoveRibbonToHat();
            }
        }
      

        #region Controll Display

        /// <summary>
        /// Event names sent to the node state machines; they must match the state names in the
        /// scene resource.
        /// </summary>
        public static class States
        {
            public const string Blue = "blue";
            public const string Green = "green";
          
            public const string Hide = "hide";
            public const string Show = "show";

            public const string Off = "off";
            public const string On = "on";
        }

        public void ColorState_Blue() => _colorState.StateMachine.SendEvent(States.Blue);
        public void ColorState_Green() => _colorState.StateMachine.SendEvent(States.Green);

        public void CardStates_Hide() => _cardStates.StateMachine.SendEvent(States.Hide);
        public void CardStates_Show() => _cardStates.StateMachine.SendEvent(States.Show);

        public void CheckMarkStates_Off() => _checkMarkStates.StateMachine.SendEvent(States.Off); 
        public void CheckMarkStates_On() => _checkMarkStates.StateMachine.SendEvent(States.On);

        public void BubbleTips_Hide() => _bubbleTips.StateMachine.SendEvent(States.Hide);
        public void BubbleTips_Show() => _bubbleTips.StateMachine.SendEvent(States.Show);
        #endregion

        /// <summary>
        /// The nested lookups search inside nodes found just before, so the order matters:
        /// colorState needs _progressBar, checkMarkStates needs _cardStates, tipsText needs
        /// _bubbleTips, and v needs _checkMarkStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _mealsPlaceholder = _sceneObject.FindById<ContainerNode>("mealsPlaceholder");
            _hatPlaceholder = _sceneObject.FindById<ContainerNode>("hatPlaceholder");
            _progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
            _cardStates = _sceneObject.FindById<ControlNode>("cardStates");
            _bubbleTips = _sceneObject.FindById<ControlNode>("bubbleTips");

            _colorState = _progressBar.FindById<ControlNode>("colorState");
            _checkMarkStates = _cardStates.FindById<ControlNode>("checkMarkStates");
            _tipsText = _bubbleTips.FindById<BitmapTextNode>("tipsText");
            _v = _checkMarkStates.FindById<RenderStatesNode>("v");

            base.InitializeComponents();
        }
    }
}
