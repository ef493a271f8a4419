/*
 * Drives one animated character scene object through five state-machine nodes: characterControl
 * and its child character play the visible animation, characterStates runs movement and running
 * states, and chatStates with its child bubbleChatStates controls the speech bubble.
 * InitializeComponents must run before any other member, because it resolves every node field.
 * SetSpeed sends a running state and stores sync values, derived from animation durations and
 * movement-template heights, for callers to read. The async methods post an event and await it
 * under a cancellation token, while the many one-line helpers fire a single event and return at
 * once.
 */
namespace ZALVETIA.Common.UI.UserInterface.Snaps
{
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Threading;
    using Slots.Common.Helpers;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The node ids looked up in InitializeComponents must all exist in this scene object, or the
    /// lookups leave the control without the nodes it drives.
    /// </summary>
    [DynamicSceneResource("Anim_Snaps/{AnimalSafari}Character/character.object")]
    public class SnapsCharacterUiControl : UiControl
    {
        public const float MaxRunningDuration = 8000f;
        public const float MinRunningDuration = 1400f;

        /// <summary>
        /// These fields are null until InitializeComponents assigns them, so calling any event
        /// helper or SetSpeed earlier fails on a null node.
        /// </summary>
        protected ControlNode _chatStates;
        protected ControlNode _characterControl;
        protected ControlNode _characterStates;
        protected ControlNode _bubbleChatStates;
        protected ControlNode _character;
        /// <summary>
        /// The movement templates are read only for BoundingRect.Height in SetSpeed, where each
        /// height is the divisor for its own speed tier.
        /// </summary>
        protected ControlNode _movementTemplate3;
        protected ControlNode _movementTemplate2;
        protected ControlNode _movementTemplate1;
        protected MultilineBitmapTextNode _message;
        protected LinearLayoutGroupNode _rewardHolder;

        /// <summary>
        /// Written only by SetSpeed, and only when SpeedSyncValue is above zero, so after an Idle
        /// call it keeps whatever value the last running speed gave it.
        /// </summary>
        public float JumpSyncValue { get; private set; }
        /// <summary>
        /// Zero after Idle; a Sprint call leaves it at its previous value, because that case writes
        /// the sprint properties instead.
        /// </summary>
        public float SpeedSyncValue { get; private set; }
        /// <summary>
        /// This and MaxSprintDuration change only in the Sprint case of SetSpeed and keep their
        /// values across later speed changes.
        /// </summary>
        public float MinSprintSyncValue { get; private set; }
        public float MaxSprintDuration { get; private set; }
        /// <summary>
        /// True only while JumpAsync is awaiting its jump event.
        /// </summary>
        public bool Jumping { get; private set; }
        public LinearLayoutGroupNode BubbleChatRewardHolder => _rewardHolder;

        /// <summary>
        /// Reads and writes the text of the message node inside bubbleChatStates, so setting it
        /// before ShowBubbleChatAsync puts the text in the bubble being shown.
        /// </summary>
        public String BubbleChatText
        {
            get => _message.TextRenderer.Text;
            set => _message.TextRenderer.Text = value;
        }

        public SnapsCharacterUiControl(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Event names shared across nodes: the same string can go to different machines, such as
        /// Show to chatStates and characterControl, or Jump to character and characterStates, and
        /// its effect depends on which node receives it.
        /// </summary>
        public static class States
        {
            public const String Empty = "empty";
            public const String Show = "show";
            public const String Text = "text";
            public const String TextAndReward = "textAndReward";
            public const String Hide = "hide";
            public const String Default = "default";
            public const String Feed = "feed";
            public const String Idle = "idle";
            public const String IdleAction1 = "idle_action_1";
            public const String IdleAction2 = "idle_action_2";
            public const String Jump = "jump";
            public const String Speed1 = "speed_1";
            public const String Speed2 = "speed_2";
            public const String Speed3 = "speed_3";
            public const String Teleport = "teleport";
            public const String TurnLeft = "turn_left";
            public const String TurnRight = "turn_right";
            public const String FeedRepeat = "feed_repeat";
            public const String IdleRepeat = "idle_repeat";
            public const String IdleAction1Repeat = "idle_action_1_repeat";
            public const String IdleAction2Repeat = "idle_action_2_repeat";
            public const String JumpRepeat = "jump_repeat";
            public const String Speed1Repeat = "speed_1_repeat";
            public const String Speed2Repeat = "speed_2_repeat";
            public const String Speed3Repeat = "speed_3_repeat";
            public const String TeleportRepeat = "teleport_repeat";
            public const String TurnLeftRepeat = "turn_left_repeat";
            public const String TurnRightRepeat = "turn_right_repeat";
            public const String Idle1 = "idle1";
            public const String Idle2 = "idle2";
            public const String Idle3 = "idle3";
            public const String Idle4 = "idle4";
            public const String BubbleChat = "bubbleChat";
            public const String LookLeft = "lookLeft";
            public const String LookRight = "lookRight";
            public const String RunningSpeed1 = "runningSpeed1";
            public const String RunningSpeed2 = "runningSpeed2";
            public const String RunningSpeed3 = "runningSpeed3";
            public const String TeleportDurationHelper = "teleportDurationHelper";
        }

        /// <summary>
        /// Each running tier divides the character's action duration for the matching speed state
        /// by its template height. For example, a duration of 800 over a height of 400 gives
        /// SpeedSyncValue 2. The matching RunningSpeed event then goes to characterStates.
        /// </summary>
        public void SetSpeed(CharacterSpeed speed)
        {
            switch (speed)
            {
                case CharacterSpeed.Idle:  
                    SpeedSyncValue = 0; 
                    CharacterStates_Idle();
                    break;
                case CharacterSpeed.Speed1:
                    SpeedSyncValue = (float)_character.GetStateActionDuration(States.Speed1) / _movementTemplate1.BoundingRect.Height;
                    CharacterStates_RunningSpeed1();
                    break;
                case CharacterSpeed.Speed2:
                    SpeedSyncValue = (float)_character.GetStateActionDuration(States.Speed2) / _movementTemplate2.BoundingRect.Height;
                    CharacterStates_RunningSpeed2();
                    break;
                case CharacterSpeed.Speed3:
                    SpeedSyncValue = (float)_character.GetStateActionDuration(States.Speed3) / _movementTemplate3.BoundingRect.Height;
                    CharacterStates_RunningSpeed3();
                    break;
                // Sprint measures against the Speed3 tier and the teleportDurationHelper state but
                // sends the Teleport event, leaving SpeedSyncValue untouched.
                case CharacterSpeed.Sprint:
                    MinSprintSyncValue = (float)_character.GetStateActionDuration(States.Speed3) / _movementTemplate3.BoundingRect.Height;
                    MaxSprintDuration = _characterStates.GetStateActionDuration(States.TeleportDurationHelper);
                    CharacterStates_Teleport();
                    break;
            }

            // The guard keeps Idle's zero out of the divisor. After Sprint, the jump value is
            // recomputed from the last running tier's speed. With a jump duration of 600 and
            // SpeedSyncValue 2, JumpSyncValue becomes 300.
            if (SpeedSyncValue > 0)
            {
                JumpSyncValue = _characterStates.GetStateActionDuration(States.Jump) / SpeedSyncValue;
            }
        }

        /// <summary>
        /// Posts Jump to characterStates and awaits it, with the token passed both to the post and
        /// to the cancellation wrapper.
        /// </summary>
        public async Task JumpAsync(CancellationToken token)
        {
            try
            {
                Jumping = true;
                await TaskHelpers.WithCancellation(_characterStates.PostStateMachineEventAsync(States.Jump, token), token);
            }
            finally
            {
                // Reset in finally, so Jumping clears on normal completion, cancellation or an
                // exception alike.
                Jumping = false;
            }
        }

        public Task FeedAsync(CancellationToken token) => TaskHelpers.WithCancellation(_characterStates.PostStateMachineEventAsync(States.Feed, token), token);

        public Task TeleportAsync(CancellationToken token) => TaskHelpers.WithCancellation(_characterStates.PostStateMachineEventAsync(States.Teleport, token), token);

        public void PickLeft() => CharacterStates_LookLeft();

        public void PickRight() => CharacterStates_LookRight();

        /// <summary>
        /// Picks the bubble layout first, so the bubble already has the right content when the show
        /// event plays. The call returns only after the show completes, the chat is reset and the
        /// next frame action pass is reached.
        /// </summary>
        public async Task ShowBubbleChatAsync(Boolean hasReward, CancellationToken token)
        {
            if (hasReward)
            {
                BubbleChatStates_TextAndReward();
            }
            else
            {
                BubbleChatStates_Text();
            }

            // StartsWith matches idle and idle1 through idle4 alike, so the character switches to
            // bubbleChat from any of those states but stays in a running, jump or teleport state.
            if (_characterStates.GetActiveStateId().StartsWith(States.Idle))
            {
                CharacterStates_BubbleChat();
            }

            await TaskHelpers.WithCancellation(_chatStates.PostStateMachineEventAsync(States.Show, token), token);
            // Sending empty after the show completes returns chatStates to its empty state, so the
            // next call starts from there again.
            ChatStates_Empty();
            // Resumes on the game's next-frame action pass before returning, so the caller
            // continues after the state changes above have had a frame to apply.
            await SwitchContext.To(Game.NextFrameActionPass);
        }

        /// <summary>
        /// Each helper below sends one event synchronously to one node's state machine and does not
        /// wait for any animation to finish, unlike the awaiting methods above.
        /// </summary>
        public void ChatStates_Empty() => _chatStates.StateMachine.SendEvent(States.Empty);
        public void ChatStates_Show() => _chatStates.StateMachine.SendEvent(States.Show);

        public void BubbleChatStates_Text() => _bubbleChatStates.StateMachine.SendEvent(States.Text);
        public void BubbleChatStates_TextAndReward() => _bubbleChatStates.StateMachine.SendEvent(States.TextAndReward);
        public void CharacterControl_Show() => _characterControl.StateMachine.SendEvent(States.Show);
        public void CharacterControl_Hide() => _characterControl.StateMachine.SendEvent(States.Hide);
        public void Character_Default() => _character.StateMachine.SendEvent(States.Default);
        public void Character_Feed() => _character.StateMachine.SendEvent(States.Feed);
        public void Character_Idle() => _character.StateMachine.SendEvent(States.Idle);
        public void Character_IdleAction1() => _character.StateMachine.SendEvent(States.IdleAction1);
        public void Character_IdleAction2() => _character.StateMachine.SendEvent(States.IdleAction2);
        public void Character_Jump() => _character.StateMachine.SendEvent(States.Jump);
        public void Character_Speed1() => _character.StateMachine.SendEvent(States.Speed1);
        public void Character_Speed2() => _character.StateMachine.SendEvent(States.Speed2);
        public void Character_Speed3() => _character.StateMachine.SendEvent(States.Speed3);
        public void Character_Teleport() => _character.StateMachine.SendEvent(States.Teleport);
        public void Character_TurnLeft() => _character.StateMachine.SendEvent(States.TurnLeft);
        public void Character_TurnRight() => _character.StateMachine.SendEvent(States.TurnRight);
        public void Character_FeedRepeat() => _character.StateMachine.SendEvent(States.FeedRepeat);
        public void Character_IdleRepeat() => _character.StateMachine.SendEvent(States.IdleRepeat);
        public void Character_IdleAction1Repeat() => _character.StateMachine.SendEvent(States.IdleAction1Repeat);
        public void Character_IdleAction2Repeat() => _character.StateMachine.SendEvent(States.IdleAction2Repeat);
        public void Character_JumpRepeat() => _character.StateMachine.SendEvent(States.JumpRepeat);
        public void Character_Speed1Repeat() => _character.StateMachine.SendEvent(States.Speed1Repeat);
        public void Character_Speed2Repeat() => _character.StateMachine.SendEvent(States.Speed2Repeat);
        public void Character_Speed3Repeat() => _character.StateMachine.SendEvent(States.Speed3Repeat);
        public void Character_TeleportRepeat() => _character.StateMachine.SendEvent(States.TeleportRepeat);
        public void Character_TurnLeftRepeat() => _character.StateMachine.SendEvent(States.TurnLeftRepeat);
        public void Character_TurnRightRepeat() => _character.StateMachine.SendEvent(States.TurnRightRepeat);
        public void CharacterStates_Idle() => _characterStates.StateMachine.SendEvent(States.Idle);
        public void CharacterStates_Idle1() => _characterStates.StateMachine.SendEvent(States.Idle1);
        public void CharacterStates_Idle2() => _characterStates.StateMachine.SendEvent(States.Idle2);
        public void CharacterStates_Idle3() => _characterStates.StateMachine.SendEvent(States.Idle3);
        public void CharacterStates_Idle4() => _characterStates.StateMachine.SendEvent(States.Idle4);
        public void CharacterStates_BubbleChat() => _characterStates.StateMachine.SendEvent(States.BubbleChat);
        public void CharacterStates_Feed() => _characterStates.StateMachine.SendEvent(States.Feed);
        public void CharacterStates_LookLeft() => _characterStates.StateMachine.SendEvent(States.LookLeft);
        public void CharacterStates_LookRight() => _characterStates.StateMachine.SendEvent(States.LookRight);
        public void CharacterStates_RunningSpeed1() => _characterStates.StateMachine.SendEvent(States.RunningSpeed1);
        public void CharacterStates_RunningSpeed2() => _characterStates.StateMachine.SendEvent(States.RunningSpeed2);
        public void CharacterStates_RunningSpeed3() => _characterStates.StateMachine.SendEvent(States.RunningSpeed3);
        public void CharacterStates_Teleport() => _characterStates.StateMachine.SendEvent(States.Teleport);
        public void CharacterStates_TeleportDurationHelper() => _characterStates.StateMachine.SendEvent(States.TeleportDurationHelper);
        public void CharacterStates_Jump() => _characterStates.StateMachine.SendEvent(States.Jump);

        /// <summary>
        /// The lookups must stay in this order: bubbleChatStates is found under chatStates,
        /// character under characterControl, the movement templates under characterStates, and
        /// message and rewardHolder under bubbleChatStates, so each parent must already be
        /// resolved.
        /// </summary>
        protected override void InitializeComponents()
        {
            _chatStates = _sceneObject.FindById<ControlNode>("chatStates");
            _characterControl = _sceneObject.FindById<ControlNode>("characterControl");
            _characterStates = _sceneObject.FindById<ControlNode>("characterStates");
            _bubbleChatStates = _chatStates.FindById<ControlNode>("bubbleChatStates");
            _character = _characterControl.FindById<ControlNode>("character");
            _movementTemplate3 = _characterStates.FindById<ControlNode>("movementTemplate3");
            _movementTemplate2 = _characterStates.FindById<ControlNode>("movementTemplate2");
            _movementTemplate1 = _characterStates.FindById<ControlNode>("movementTemplate1");
            _message = _bubbleChatStates.FindById<MultilineBitmapTextNode>("message");
            _rewardHolder = _bubbleChatStates.FindById<LinearLayoutGroupNode>("rewardHolder");
            // The base call comes after all fields are assigned, so anything the base
            // initialization triggers sees resolved nodes.
            base.InitializeComponents();
        }
    }
}
