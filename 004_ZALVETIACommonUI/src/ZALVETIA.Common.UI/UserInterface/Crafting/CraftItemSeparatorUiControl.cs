/*
 * Drives a separator element's state machine, either setting it straight to a static state or
 * playing one of three intro animations picked by the item's position. Positions without an intro
 * fall back to the static state, so every caller ends with the separator in some defined state.
 * Node references are resolved by id in InitializeComponents. Every method that sends an event
 * uses those fields, so they only work after that step has run. The nested States class holds the
 * event names sent to the node.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UI.UserInterface.Crafting;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Crafting/MainPage/itemSeparator.object")]
    [NotUniquePerMoment(5)]
    public class CraftItemSeparatorUiControl : LayoutElementUiControl
    {
        protected BoundsLayoutElementNode _itemSeparator;
        protected ControlNode             _separatorStates;

        /// <summary>
        /// Maps an item position to its intro event. Only positions 0, 1 and 2 have entries; any
        /// other key is treated as having no intro.
        /// </summary>
        private readonly Dictionary<int, string> _animationIntroStates;

        public CraftItemSeparatorUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        {
            _animationIntroStates = new Dictionary<int, string>
            {
                [0] = States.Intro1,
                [1] = States.Intro2,
                [2] = States.Intro3,
            };
        }

        public void ShowStaticContent()
        {
            SeparatorStates_Static();
        }

        /// <summary>
        /// Position 1 posts Intro2 and returns the task from that post. Position 5 or -1 has no
        /// entry, so the static event is sent right away and an already completed task is returned.
        /// Callers can therefore always await the result.
        /// </summary>
        public Task PlayIntroAnimationAsync(int itemPosition, CancellationToken disposeToken)
        {
            if (_animationIntroStates.ContainsKey(itemPosition))
            {
                return _separatorStates.PostStateMachineEventAsync(_animationIntroStates[itemPosition], disposeToken);
            }
            
            SeparatorStates_Static();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The separator node must be found first, because the state node is looked up beneath it.
        /// Both fields are assigned before the base initialization runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _itemSeparator   = _sceneObject.FindById<BoundsLayoutElementNode>("itemSeparator");
            _separatorStates = _itemSeparator.FindById<ControlNode>("separatorStates");

            base.InitializeComponents();
        }

        #region Send_Event_Commands

        public void SeparatorStates_Empty()
        {
            _separatorStates.StateMachine.SendEvent(States.Empty);
        }

        public void SeparatorStates_Intro1()
        {
            _separatorStates.StateMachine.SendEvent(States.Intro1);
        }

        public void SeparatorStates_Intro2()
        {
            _separatorStates.StateMachine.SendEvent(States.Intro2);
        }

        public void SeparatorStates_Intro3()
        {
            _separatorStates.StateMachine.SendEvent(States.Intro3);
        }

        public void SeparatorStates_Static()
        {
            _separatorStates.StateMachine.SendEvent(States.Static);
        }

        public void SeparatorStates_Outro()
        {
            _separatorStates.StateMachine.SendEvent(States.Outro);
        }



        #endregion

        /// <summary>
        /// Event names sent to the separator's state machine. The values must match the event names
        /// defined in the scene resource.
        /// </summary>
        public static class States
        {

            public const string Empty      = "empty";
            public const string Intro1     = "intro1";
            public const string Intro2     = "intro2";
            public const string Intro3     = "intro3";
            public const string Static     = "static";
            public const string Outro      = "outro";
        }
    }
}
