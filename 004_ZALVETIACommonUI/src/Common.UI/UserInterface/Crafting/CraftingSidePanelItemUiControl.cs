/*
 * Drives one dish entry of the crafting side panel. After InitializeComponents resolves the scene
 * nodes, callers fill the dish image and crafting-points slots, animate the progress bar and
 * switch the item's visual state machines. Every state change is an event name sent to one of
 * three control nodes. The intro event is chosen by the item's position, so the items at positions
 * 0, 1 and 2 each get their own intro variant. The public methods dereference fields that
 * InitializeComponents assigns, so they need it to have run first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using EventStream;
using Slots.Common.Screen;
using Slots.Common.UI;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Monosyne.Renderers;
using EventStream.Tokens;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Crafting {
    [NotUniquePerMoment(3)]
    [SceneResource("Crafting/SidePanel/dishItem.object")]
    public class CraftingSidePanelItemUiControl : LayoutElementUiControl {
        /// <summary>
        /// Passed as the duration to the progress-bar animation action on every SetProgressAnimated
        /// call; its unit is whatever GetAnimateProgressBarValueAction expects.
        /// </summary>
        private const int AnimationDuration = 1000;

        /// <summary>
        /// Intro1 to Intro3 are sent only to the outer dish item machine, Intro only to the dish
        /// and cooking-points machines, and Empty and Static are sent to all three.
        /// </summary>
        public static class States {

            public const string Empty = "empty";
            public const string Intro1 = "intro1";
            public const string Intro2 = "intro2";
            public const string Intro3 = "intro3";
            public const string Static = "static";
            public const string Intro = "intro";
        }

        /// <summary>
        /// Maps a zero-based position to its intro event; it is filled once in the constructor and
        /// only read afterwards.
        /// </summary>
        private readonly Dictionary<int, string> _introStates;

        protected BoundsLayoutElementNode _dishItem;
        protected ControlNode _dishItemStates;
        protected ControlNode _dishStates;
        protected ControlNode _pbIntroStates;
        protected ControlNode _cookingPointsStates;
        protected ProgressBarNode _progressBar;
        protected ContainerNode _imageDishContainer;

        public ContainerNode ImageDishContainer => _imageDishContainer;
    
        protected ContainerNode _cPPlaceholder;

        public CraftingSidePanelItemUiControl(BoundsLayoutElementNode rootNode) : base(rootNode) {
            _introStates = new Dictionary<int, string> {
                { 0, States.Intro1 },
                { 1, States.Intro2 },
                { 2, States.Intro3 } };

            
        }

        public void ShowStaticContent() {
            DishItemStates_Static();            
        }

        /// <summary>
        /// Nothing here clears the container first, so calling this twice leaves both images as
        /// children.
        /// </summary>
        public void SetImage(AbstractNode image) {
            _imageDishContainer.AddChild(image);
        }

        /// <summary>
        /// Animates from the bar's current numeric value to value. Being async void, it hands
        /// control back to the caller at the first await, so the caller cannot wait for the
        /// animation to finish. A cancelled token ends the method quietly, because the
        /// OperationCanceledException is caught and ignored.
        /// </summary>
        public async void SetProgressAnimated(float value, CancellationToken token) {
            var action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value, AnimationDuration);
            try {
                await _progressBar.StartActionAsync(action, token);
            } catch (OperationCanceledException) {
            }
        }

        public void SetCraftingPoints(UiControl craftingPointsControl) {
            _cPPlaceholder.AddChild(craftingPointsControl);
        }

        /// <summary>
        /// Example: position 1 looks up intro2 and returns the task from posting it. Position 3 or
        /// -1 has no entry, so no event is sent and an already completed task is returned.
        /// </summary>
        public Task PlayIntroAnimationAsync(int position, CancellationToken disposeToken) {
            if (!_introStates.ContainsKey(position)) return Task.CompletedTask;

            return _dishItemStates.PostStateMachineEventAsync(_introStates[position], disposeToken);            
        }

        public void DishItemStates_Empty() {
            _dishItemStates.StateMachine.SendEvent(States.Empty);
        }
        public void DishItemStates_Intro1() {
            _dishItemStates.StateMachine.SendEvent(States.Intro1);
        }
        public void DishItemStates_Intro2() {
            _dishItemStates.StateMachine.SendEvent(States.Intro2);
        }
        public void DishItemStates_Intro3() {
            _dishItemStates.StateMachine.SendEvent(States.Intro3);
        }
        public void DishItemStates_Static() {
            _dishItemStates.StateMachine.SendEvent(States.Static);
        }
        public void DishStates_Empty() {
            _dishStates.StateMachine.SendEvent(States.Empty);
        }
        public void DishStates_Intro() {
            _dishStates.StateMachine.SendEvent(States.Intro);
        }
        public void DishStates_Static() {
            _dishStates.StateMachine.SendEvent(States.Static);
        }
        public void CookingPointsStates_Empty() {
            _cookingPointsStates.StateMachine.SendEvent(States.Empty);
        }
        public void CookingPointsStates_Intro() {
            _cookingPointsStates.StateMachine.SendEvent(States.Intro);
        }
        public void CookingPointsStates_Static() {
            _cookingPointsStates.StateMachine.SendEvent(States.Static);
        }
        /// <summary>
        /// Each lookup searches under a node found earlier, so the order matters: _dishItemStates
        /// must be resolved before the dish, points and progress nodes are looked up inside it. The
        /// base call comes only after every field has been assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dishItem = this._sceneObject.FindById<BoundsLayoutElementNode>("dishItem");
            _dishItemStates = _dishItem.FindById<ControlNode>("dishItemStates");
            _dishStates = _dishItemStates.FindById<ControlNode>("dishStates");
            _pbIntroStates = _dishItemStates.FindById<ControlNode>("pbIntroStates");
            _cookingPointsStates = _dishItemStates.FindById<ControlNode>("cookingPointsStates");

            _progressBar = _dishItemStates.FindById<ProgressBarNode>("progressBar");
            _imageDishContainer = _dishStates.FindById<ContainerNode>("imageDishContainer");
            _cPPlaceholder = _cookingPointsStates.FindById<ContainerNode>("CPPlaceholder");
            base.InitializeComponents();
        }
    }
}
