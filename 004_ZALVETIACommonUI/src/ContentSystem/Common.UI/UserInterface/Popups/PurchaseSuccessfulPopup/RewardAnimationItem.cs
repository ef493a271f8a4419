/*
 * Drives an animated holder that carries purchased benefit items in and out of view. Benefit
 * containers are added to a layout group inside the animation node. Each async step clears that
 * node's event filters, registers one filter for a named scene event, sends state-machine events,
 * and returns a task that completes when the named event fires. Because each step replaces the
 * previous step's filter, callers should await one step before starting the next. States holds the
 * event names used by the three state machines: main visibility, animation and glow.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using System.Threading.Tasks;

    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;

    using Slots.Common;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using TaskCompletionSource = Slots.Common.TaskCompletionSource;

    [NotUniquePerMoment(30)]
    [SceneResource("Popups/General/rewardAnimHolder.object")]
    public class RewardAnimationItem : LayoutElementUiControl
    {
        /// <summary>
        /// The main node with states.
        /// </summary>
        protected ControlNode _mainStates;
        
        /// <summary>
        /// The node with animation states.
        /// </summary>
        protected ControlNode _animStates;
        
        /// <summary>
        /// The node with glow states.
        /// </summary>
        protected ControlNode _glowStates;
        
        /// <summary>
        /// The holder of benefit items.
        /// </summary>
        protected LinearLayoutGroupNode _rewardHolder;

        /// <summary>
        /// Initialize's new instance of <see cref="RewardAnimationItem"/>.
        /// </summary>
        /// <param name="rootNode">The scene object associated with this node.</param>
        public RewardAnimationItem(BoundsLayoutElementNode rootNode) 
            : base(rootNode)
        {
        }

        /// <summary>
        /// Add container prepared for perform animation to the reward holder.
        /// </summary>
        /// <param name="benefitContainer">Container to add.</param>
        public void AddBenefitItem(AbstractNode benefitContainer)
        {
            // The child joins the layout group inside _animStates, so it moves with the animation
            // states. A benefit's ExtractContainer returns a detached node that is suitable to
            // pass here.
            this._rewardHolder.AddChild(benefitContainer);
        }

        /// <summary>
        /// Sets regular state and waits until the next stage of animation will occur.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task SetAppearanceStateAsync()
        {
            // The task completes when the progress animation raises nextProgress, not at the
            // moment the state is entered.
            TaskCompletionSource tcs = new TaskCompletionSource();

            // Clearing drops the filter left by any earlier step, so only this call's filter stays
            // on the animation node.
            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "nextProgress", 
                    () =>
                    {
                        // TrySetResult lets the event fire more than once without throwing.
                        tcs.TrySetResult();
                    }));

            // The filter is added before the state events are sent, so an event raised during the
            // transition is still caught.
            this.MainStates_Show();
            this.AnimStates_Progress();

            return tcs.Task;
        }

        /// <summary>
        /// Performs animation show progression bar from left.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task HideToLeftAsync()
        {
            // This sends the same leftHide state as HideToLeftLastAsync but completes on nextLeft,
            // while that method waits for finish.
            TaskCompletionSource tcs = new TaskCompletionSource();

            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "nextLeft", 
                    () =>
                    {
                        tcs.TrySetResult();
                    }));

            this.MainStates_Show();
            this.AnimStates_LeftHide();

            return tcs.Task;
        }

        /// <summary>
        /// Performs animation show preview progression bar from left.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task HideToLeftLastAsync()
        {
            // This uses the same leftHide state as HideToLeftAsync, but the task waits for the
            // finish event instead of nextLeft.
            TaskCompletionSource tcs = new TaskCompletionSource();

            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "finish", 
                    () =>
                    {
                        tcs.TrySetResult();
                    }));

            this.MainStates_Show();
            this.AnimStates_LeftHide();

            return tcs.Task;
        }

        /// <summary>
        /// Performs animation of transit item from left.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task ShowFromLeftAsync()
        {
            // The glow is reset to regular before the item slides in from the left; this is the
            // only step that touches the glow state.
            this.GlowStates_Regular();
            
            TaskCompletionSource tcs = new TaskCompletionSource();

            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "nextLeft", 
                    () =>
                    {
                        tcs.TrySetResult();
                    }));

            this.MainStates_Show();
            this.AnimStates_LeftShow();

            return tcs.Task;
        }

        /// <summary>
        /// Performs animation show progression bar from right.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task HideToRightAsync()
        {
            // This is the mirror of HideToLeftAsync: it sends rightHide and completes on
            // nextRight.
            TaskCompletionSource tcs = new TaskCompletionSource();

            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "nextRight", 
                    () =>
                    {
                        tcs.TrySetResult();
                    }));

            this.MainStates_Show();
            this.AnimStates_RightHide();

            return tcs.Task;
        }

        /// <summary>
        /// Performs animation show preview progression bar from right.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task HideToRightLastAsync()
        {
            // This uses the same rightHide state as HideToRightAsync, but completes on finish
            // rather than nextRight.
            TaskCompletionSource tcs = new TaskCompletionSource();

            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "finish", 
                    () =>
                    {
                        tcs.TrySetResult();
                    }));

            this.MainStates_Show();
            this.AnimStates_RightHide();

            return tcs.Task;
        }

        /// <summary>
        /// Performs animation collapse size of item.
        /// </summary>
        /// <returns>Process task.</returns>
        public Task FinishCollapseAsync()
        {
            // Only the animation state changes here; unlike the other steps, main visibility is
            // not set to show.
            TaskCompletionSource tcs = new TaskCompletionSource();

            this._animStates.EventFilters.Clear();
            this._animStates.EventFilters.Add(
                new EventFilterByEventName(
                    "finish", 
                    () =>
                    {
                        tcs.TrySetResult();
                    }));

            this.AnimStates_Collapse();

            return tcs.Task;
        }

        /// <summary>
        /// Each of the methods that follow sends one event from States to one state machine. The
        /// async steps above are built from them, and callers can also use them directly when no
        /// completion task is needed.
        /// </summary>
        public void MainStates_Hide()
        {
            this._mainStates.StateMachine.SendEvent(States.Hide);
        }

        public void MainStates_Show()
        {
            this._mainStates.StateMachine.SendEvent(States.Show);
        }

        public void AnimStates_LeftShow()
        {
            this._animStates.StateMachine.SendEvent(States.LeftShow);
        }

        public void AnimStates_LeftHide()
        {
            this._animStates.StateMachine.SendEvent(States.LeftHide);
        }

        public void AnimStates_RightShow()
        {
            this._animStates.StateMachine.SendEvent(States.RightShow);
        }

        public void AnimStates_RightHide()
        {
            this._animStates.StateMachine.SendEvent(States.RightHide);
        }

        public void AnimStates_Progress()
        {
            this._animStates.StateMachine.SendEvent(States.Progress);
        }

        public void AnimStates_Collapse()
        {
            this._animStates.StateMachine.SendEvent(States.Collapse);
        }

        /// <summary>
        /// This sends the appearance event to the glow state machine; the async steps reset the
        /// glow only to regular.
        /// </summary>
        public void GlowStates_Appearance()
        {
            this._glowStates.StateMachine.SendEvent(States.Appearance);
        }

        public void GlowStates_Regular()
        {
            this._glowStates.StateMachine.SendEvent(States.Regular);
        }

        protected override void InitializeComponents()
        {
            // The lookups are nested: animStates is found inside mainStates, and glowStates and
            // rewardHolder inside animStates, so held benefit items follow the animation node.
            // base.InitializeComponents runs after the fields are set.
            this._mainStates = this._sceneObject.FindById<ControlNode>("mainStates");
            this._animStates = this._mainStates.FindById<ControlNode>("animStates");
            this._glowStates = this._animStates.FindById<ControlNode>("glowStates");
            this._rewardHolder = this._animStates.FindById<LinearLayoutGroupNode>("rewardHolder");
            base.InitializeComponents();
        }

        /// <summary>
        /// These literal strings are the event names sent to the state machines, so changing a
        /// value changes which event is sent.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";

            public const string Show = "show";

            public const string LeftShow = "leftShow";

            public const string LeftHide = "leftHide";

            public const string RightShow = "rightShow";

            public const string RightHide = "rightHide";

            public const string Progress = "progress";

            public const string Collapse = "collapse";

            public const string Appearance = "appearance";
                
            public const string Regular = "regular";
        }
    }
}
