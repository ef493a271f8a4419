/*
 * Represents one milestone slot on a progress bar: a clickable holder carrying a reward icon, a
 * state machine for its look (idle, next, collected, glow and jumping animations) and a timer that
 * can be switched on and off separately. InitializeComponents resolves the nodes, and OnInitialize
 * forwards button clicks through OnClicked with the current Milestone. The Set methods map
 * situations onto state events. The async variants post events and return the Task from
 * PostStateMachineEventAsync, while the others send events synchronously. _hiddenTimerForce lets a
 * caller keep the timer hidden so that ShowTimer has no effect.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Pet;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Milestones
{
    [SceneResource("PetCommon/ProgressBar/milestoneHolder.object")]
    [NotUniquePerMoment(8)]
    public class PetMilestoneHolderUiControl : UiControl
    {
        /// <summary>
        /// Event names for the holder's state machines. The methods send matching string literals,
        /// not these constants, and JumpingGlow's value uses an underscore, unlike the rest.
        /// </summary>
        public static class States
        {
            public const string Idle = "idle";
            public const string Collected = "collected";
            public const string Appear = "appear";
            public const string JumpingToNext = "jumpingToNext";
            public const string Next = "next";
            public const string Glow = "glow";
            public const string JumpingToIdle = "jumpingToIdle";
            public const string JumpingGlow = "jumping_glow";
            public const string X = "x";
            public const string Off = "off";
            public const string On = "on";
            public const string Up = "up";
            public const string Up2 = "up2";
        }

        /// <summary>
        /// While true, ShowTimer sends nothing; HideTimer and the direct timer state methods are
        /// not blocked.
        /// </summary>
        private bool _hiddenTimerForce;

        protected ControlNode _milestoneStates;

        protected ControlNode _timerStates;

        protected ButtonNode _milestoneBtn;

        protected ContainerNode _rewardHolderGlow;

        protected BitmapTextNode _timerText;

        protected RenderStatesNode _rewardHolder;

        /// <summary>
        /// Read at click time, so a value assigned after OnInitialize still reaches OnClicked.
        /// </summary>
        public ClubLevelMilestone Milestone { get; set; }

        public event Action<ClubLevelMilestone> OnClicked;

        public PetMilestoneHolderUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _milestoneBtn.Clicked += delegate
            {
                // Passes the Milestone current at the moment of the click, which is null if it was
                // never assigned.
                this.OnClicked?.Invoke(Milestone);
            };
        }

        public void AddMilestoneIcon(UiControl icon)
        {
            // Icons go into rewardHolder, which sits inside rewardHolderGlow within
            // milestoneStates, so they follow that node's states.
            _rewardHolder.AddChild(icon);
        }

        public void UpdateTimer(TimeSpan timeSpan)
        {
            // The text format is left entirely to ToTimeString.
            _timerText.TextRenderer.Text = timeSpan.ToTimeString();
        }

        /// <summary>
        /// With selected true it posts jumpingToNext, and with false it posts jumpingToIdle; the
        /// token is passed on to PostStateMachineEventAsync.
        /// </summary>
        public Task SetJumpingStateAsync(CancellationToken cancellationToken, bool selected = false)
        {
            if (selected)
            {
                return _milestoneStates.PostStateMachineEventAsync("jumpingToNext", cancellationToken);
            }
            return _milestoneStates.PostStateMachineEventAsync("jumpingToIdle", cancellationToken);
        }

        public Task SetGlowStateAsync(CancellationToken cancellationToken)
        {
            return _milestoneStates.PostStateMachineEventAsync("glow", cancellationToken);
        }

        public void SetJumpingGlowState()
        {
            MilestoneStates_JumpingGlow();
        }

        public void SetIdleState()
        {
            MilestoneStates_Idle();
        }

        public void SetCollectedState()
        {
            MilestoneStates_Collected();
        }

        /// <summary>
        /// Synchronous counterpart of the jump: true ends in next, false in idle.
        /// </summary>
        public void SetSelectedState(bool selected)
        {
            if (selected)
            {
                MilestoneStates_Next();
            }
            else
            {
                MilestoneStates_Idle();
            }
        }

        public void ShowTimer()
        {
            if (!_hiddenTimerForce)
            {
                TimerStates_On();
            }
        }

        public void HideTimer()
        {
            TimerStates_Off();
        }

        /// <summary>
        /// true turns the timer off and blocks ShowTimer. false only lifts the block and leaves the
        /// timer off until ShowTimer is called.
        /// </summary>
        public void HideTimerForce(bool value)
        {
            if (value)
            {
                TimerStates_Off();
            }
            _hiddenTimerForce = value;
        }

        public void MilestoneStates_Idle()
        {
            _milestoneStates.StateMachine.SendEvent("idle");
        }

        public void MilestoneStates_Collected()
        {
            _milestoneStates.StateMachine.SendEvent("collected");
        }

        public void MilestoneStates_Appear()
        {
            _milestoneStates.StateMachine.SendEvent("appear");
        }

        public void MilestoneStates_JumpingToNext()
        {
            _milestoneStates.StateMachine.SendEvent("jumpingToNext");
        }

        public void MilestoneStates_Next()
        {
            _milestoneStates.StateMachine.SendEvent("next");
        }

        public void MilestoneStates_Glow()
        {
            _milestoneStates.StateMachine.SendEvent("glow");
        }

        public void MilestoneStates_JumpingToIdle()
        {
            _milestoneStates.StateMachine.SendEvent("jumpingToIdle");
        }

        public void MilestoneStates_JumpingGlow()
        {
            _milestoneStates.StateMachine.SendEvent("jumping_glow");
        }

        public void MilestoneStates_X()
        {
            _milestoneStates.StateMachine.SendEvent("x");
        }

        public void TimerStates_Off()
        {
            _timerStates.StateMachine.SendEvent("off");
        }

        public void TimerStates_On()
        {
            _timerStates.StateMachine.SendEvent("on");
        }

        public void MilestoneBtn_Up()
        {
            _milestoneBtn.StateMachine.SendEvent("up");
        }

        public void MilestoneBtn_Up2()
        {
            _milestoneBtn.StateMachine.SendEvent("up2");
        }

        /// <summary>
        /// milestoneStates, timerStates and milestoneBtn are searched from the scene root, and the
        /// remaining nodes inside them, so the parents must be resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _milestoneStates = _sceneObject.FindById<ControlNode>("milestoneStates");
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _milestoneBtn = _sceneObject.FindById<ButtonNode>("milestoneBtn");
            _rewardHolderGlow = _milestoneStates.FindById<ContainerNode>("rewardHolderGlow");
            _timerText = _timerStates.FindById<BitmapTextNode>("timerText");
            _rewardHolder = _rewardHolderGlow.FindById<RenderStatesNode>("rewardHolder");
            base.InitializeComponents();
        }
    }
}
