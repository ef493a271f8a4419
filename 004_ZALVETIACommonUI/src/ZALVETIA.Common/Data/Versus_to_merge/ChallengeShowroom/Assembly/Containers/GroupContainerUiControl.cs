/*
 * Hosts one year's group content inside the badgeState and ChallengeHolder nodes. PostInitialize
 * stores the content and its year index and attaches the content's root under the holder.
 * OnInitialize listens for touches on the holder and for the "hide" state being exited. Left and
 * right swipes are raised as SwipeContent, and leaving the hide state is raised as Exited.
 * HideContentAsync posts the hide event. Dispose also disposes the hosted content, so this control
 * owns it.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Slots.Common.API;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear
{
    #pragma warning disable CS3013
    
    [SceneResource("ChallengeShowroom/ShowroomPopup/GroupSceneBadges.object", AsyncStates.Optional)]
    public class GroupContainerUiControl : UiControl, IGroupContainer
    {
        /// <summary>
        /// Set only by PostInitialize. GetGroupContent and Dispose use it without a null check, so
        /// PostInitialize must run first.
        /// </summary>
        private IGroupContent _groupContent;
        
        protected ControlNode _badgeState;
        protected WidgetNode _challengeHolder;

        public event Action<Monosyne.Input.SwipeDirection> SwipeContent;
        public event Action Exited;

        public int YearIndex { get; private set; }

        public GroupContainerUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Needs _challengeHolder, so it must be called after InitializeComponents.
        /// </summary>
        public void PostInitialize(int yearIndex, IGroupContent groupContent)
        {
            _groupContent = groupContent;
            YearIndex = yearIndex;
            _challengeHolder.AddChild(_groupContent.Root);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            _challengeHolder.TouchEvent += OnTouchChallengeHolder;
            // Subscribes to the Exited event of the state whose id is "hide". Exited therefore
            // fires when that state is left, not when it is entered.
            _badgeState.StateMachine.FindStateById(States.Hide).Exited += OnExited;
        }

        private void OnExited()
        {
            Exited?.Invoke();
        }

        private void OnTouchChallengeHolder(AbstractNode sceneObject, AbstractTouchEvent abstractTouchEvent)
        {
            // Any touch that is not a SwipeEvent is ignored.
            if (abstractTouchEvent is SwipeEvent swipeEvent)
            {
                ProcessTouchChallengeHolder(swipeEvent);
            }
        }

        /// <summary>
        /// Returns true and raises SwipeContent only for Left and Right. Every other direction
        /// returns false and raises nothing.
        /// </summary>
        protected virtual bool ProcessTouchChallengeHolder(SwipeEvent swipeEvent)
        {
            switch (swipeEvent.Direction)
            {
                case Monosyne.Input.SwipeDirection.Left:
                case Monosyne.Input.SwipeDirection.Right:

                    SwipeContent?.Invoke(swipeEvent.Direction);
                    return true;
                default:
                    return false;
            }
        }

        public T GetGroupContent<T>() where T : IGroupContent
        {
            // The cast is unchecked, so asking for a type the content does not implement throws
            // InvalidCastException.
            return (T)_groupContent;
        }

        public Task HideContentAsync()
        {
            // Returns the task from posting the hide event rather than sending it synchronously as
            // BadgeState_Hide does.
            return _badgeState.PostStateMachineEventAsync(States.Hide);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _groupContent.Dispose();
            }

            base.Dispose(disposing);
        }

        public void BadgeState_Init()
        {
            _badgeState.StateMachine.SendEvent(States.Init);
        }

        public void BadgeState_Down()
        {
            _badgeState.StateMachine.SendEvent(States.Down);
        }

        public void BadgeState_Up()
        {
            _badgeState.StateMachine.SendEvent(States.Up);
        }

        public void BadgeState_Hide()
        {
            _badgeState.StateMachine.SendEvent(States.Hide);
        }

        public void BadgeState_Static()
        {
            _badgeState.StateMachine.SendEvent(States.Static);
        }

        public void BadgeState_Left()
        {
            _badgeState.StateMachine.SendEvent(States.Left);
        }

        public void BadgeState_Right()
        {
            _badgeState.StateMachine.SendEvent(States.Right);
        }

        /// <summary>
        /// _challengeHolder is searched for inside _badgeState, so _badgeState has to be resolved
        /// first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _badgeState = _sceneObject.FindById<ControlNode>("badgeState");
            _challengeHolder = _badgeState.FindById<WidgetNode>("ChallengeHolder");

            base.InitializeComponents();
        }
        
        AbstractNode IContainerRoot.Root => base.Root;

        /// <summary>
        /// These ids must match the scene's badgeState machine. Hide is also used to look up the
        /// state whose exit raises Exited.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Down = "down";
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Static = "static";
            public const string Left = "left";
            public const string Right = "right";
        }
    }
}
