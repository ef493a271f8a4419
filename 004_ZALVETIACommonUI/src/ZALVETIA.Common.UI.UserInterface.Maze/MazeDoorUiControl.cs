/*
 * Drives one maze door scene object by sending named events to the state machines of child nodes
 * that InitializeComponents finds by id. SetState jumps straight to the final look of a
 * MazeDoorState, while SetAnimState plays the door-opening animation and starts the matching
 * reward animation when the door's state machine raises "reward_event". Clicks raise Picked only
 * while the door is Closed, and DoorOpened fires after the open animation finishes. While the door
 * stays closed, a looping atmosphere light animation plays after random pauses, and a generation
 * counter makes each restart end any loop already running.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Maze;
using ZALVETIA.Common.UI.UserInterface.Widgets;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Maze
{
    [DynamicSceneResource("{ReadySetShowMaze}/Rooms/room{1}Door{1}.object")]
    [NotUniquePerMoment(5)]
    public class MazeDoorUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// These constants hold the event names the scene's state machines accept, and the sender
        /// methods below pass the same strings as literals, so renaming an event means changing
        /// both places.
        /// </summary>
        public static class States
        {
            public const string Closed = "closed";
            public const string OpenAnim = "openAnim";
            public const string Open = "open";

            public const string Default = "default";
            public const string NothingAnim = "nothingAnim";
            public const string Nothing = "nothing";
            public const string ChestRewardAnim = "chestRewardAnim";
            public const string ChestReward = "chestReward";
            public const string SmallRewardAnim = "smallRewardAnim";
            public const string SmallReward = "smallReward";
            public const string MultiplierRewardAnim = "multiplierRewardAnim";
            public const string MultiplierReward = "multiplierReward";
            public const string BigRewardAnim = "bigRewardAnim";
            public const string BigReward = "bigReward";
            public const string CraftingRewardAnim = "craftingRewardAnim";
            public const string CraftingReward = "craftingReward";
            public const string UnifiedReward = "unifiedReward";

            public const string Hide = "hide";
            public const string Show = "show";
            
            public const string Up = "up";
        }

        /// <summary>
        /// SetTopDrawOrder assigns this DrawOrder to bring a door in front of the others, as
        /// SetAnimState does for NextRoom.
        /// </summary>
        private const int TopDoorDrawOrder = 1;
        /// <summary>
        /// These are seconds of pause between atmosphere animations, and because Random.Next
        /// excludes its upper bound the pause is 2 to 5 seconds.
        /// </summary>
        private const int MinAtmosphereAnimationDelay = 2;
        private const int MaxAtmosphereAnimationDelay = 6;

        /// <summary>
        /// StartAtmosphereAnimation assigns this before any loop reads it, so AtmosphereAnimation
        /// must not run first.
        /// </summary>
        private Random _random;
        private bool _showAtmosphereAnimation;
        /// <summary>
        /// Each start increments this counter, and each loop cycle captures it and stops once the
        /// value has moved on.
        /// </summary>
        private int _atmosphereAnimationGeneration;

        protected ControlNode _doorStates;
        
        protected ControlNode _rewards;
        
        protected ControlNode _nextRoomGlow;
        
        protected ControlNode _particlesToPbStart;

        protected ControlNode _doorsAtmosphereAnimation;
        
        protected ButtonNode _button;
        
        protected ContainerNode _scaleReward;
        
        protected LinearLayoutGroupNode _doorPrizeHolder;
       

        public event Action<MazeDoorUiControl> Picked;

        public event Action<MazeDoorUiControl> DoorOpened;

        public int Position { get; private set; }

        public MazeDoorState State { get; private set; }
        
        public LinearLayoutGroupNode RewardHolder => _doorPrizeHolder;

        /// <summary>
        /// When the door leaves Closed, the running atmosphere loop ends at its next check even if
        /// it was never stopped.
        /// </summary>
        private bool NeedShowAtmosphereAnimation => _showAtmosphereAnimation && State == MazeDoorState.Closed;

        public MazeDoorUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Устанавливает позицию двери
        /// </summary>
        public void SetPosition(int position)
        {
            Position = position;
        }

        /// <summary>
        /// Устанавливает состояние двери
        /// </summary>
        public void SetState(MazeDoorState state)
        {
            // Removing a handler that was never added is a no-op, so unsubscribing first means
            // re-entering Closed never adds the click handler twice, and any other state drops it.
            _button.Clicked -= OnClicked;
            State = state;
            // Every non-Closed state opens the door and shows a reward pose: Reward shows the
            // unified reward and NextRoom the big reward. An unlisted value stores State but
            // changes no visuals.
            switch (State)
            {
                case MazeDoorState.Closed:
                {
                    DoorStates_Closed();
                    _button.Clicked += OnClicked;
                    break;
                }
                case MazeDoorState.Empty:
                {
                    DoorStates_Open();
                    Rewards_Nothing();
                    break;
                }

                case MazeDoorState.Coins:
                {
                    DoorStates_Open();
                    Rewards_SmallReward();
                    break;
                }

                case MazeDoorState.Reward:
                {
                    DoorStates_Open();
                    Rewards_UnifiedReward();
                    break;
                }

                case MazeDoorState.Multiplier:
                {
                    DoorStates_Open();
                    Rewards_MultiplierReward();
                    break;
                }

                case MazeDoorState.NextRoom:
                {
                    DoorStates_Open();
                    Rewards_BigReward();
                    break;
                }

                default:
                    break;
            }
        }

        /// <summary>
        /// Устанавливает состояние с анимацией
        /// </summary>
        /// <param name="state"> Тип</param>
        /// <param name="cancellationToken"> Отменяет анимацию</param>
        public Task SetAnimState(MazeDoorState state, CancellationToken cancellationToken)
        {
            // The returned task waits for both the door's "openAnim" and the reward handler, which
            // runs only when the door's state machine raises "reward_event" during that animation.
            _button.Clicked -= OnClicked;
            State = state;
            var animationCompletionSource = new TaskCompletionSource<Unit>();
            // This is declared before both lambdas so that either can dispose it, but it is
            // assigned only after Register returns.
            IDisposable cancellationTokenRegistration = null;

            // Clearing the filters first means a door reused for another state reacts to
            // "reward_event" with the latest state only.
            _doorStates.EventFilters.Clear();
            _doorStates.EventFilters.Add(new EventFilterByEventName("reward_event",
                async () =>
                {
                    switch (state)
                    {
                        case MazeDoorState.Empty:
                        {
                            await _rewards.PostStateMachineEventAsync(
                                "nothingAnim",
                                cancellationToken);
                            break;
                        }

                        case MazeDoorState.Coins:
                        {
                            await _rewards.PostStateMachineEventAsync(
                                "smallRewardAnim",
                                cancellationToken);
                            break;
                        }

                        case MazeDoorState.Reward:
                        {
                            // Reward has no reward animation, so it jumps straight to the unified
                            // reward pose and completes at once.
                            Rewards_UnifiedReward();
                            break;
                        }

                        case MazeDoorState.Multiplier:
                        {
                            await _rewards.PostStateMachineEventAsync(
                                "multiplierRewardAnim",
                                cancellationToken);
                            break;
                        }

                        case MazeDoorState.NextRoom:
                        {
                            await _rewards.PostStateMachineEventAsync(
                                "bigRewardAnim",
                                cancellationToken);
                            break;
                        }
                        default:
                            break;
                    }


                    // Disposing the registration means a later cancel of the token does nothing
                    // here, and TrySetResult is harmless if cancellation already completed the
                    // source.
                    cancellationTokenRegistration?.Dispose();
                    animationCompletionSource.TrySetResult(Unit.Nothing);
                }));

            // If the token is already canceled, Register runs this callback immediately while the
            // variable is still null, which the null-conditional dispose allows for.
            cancellationTokenRegistration = cancellationToken.Register(() =>
            {
                cancellationTokenRegistration?.Dispose();
                animationCompletionSource.TrySetCanceled();
            });

            // NextRoom is the only state that raises the door to the front before it animates.
            if (state == MazeDoorState.NextRoom)
            {
                SetTopDrawOrder();
            }

            var animationTask = animationCompletionSource.Task;
            var openDoorTask = OpenDoorAsync(cancellationToken);
            // Even when the door animation ends first, the returned task completes only after the
            // reward handler has run or the token has been canceled.
            return Task.WhenAll(openDoorTask, animationTask);
        }

        private async Task OpenDoorAsync(CancellationToken cancellationToken)
        {
            await _doorStates.PostStateMachineEventAsync(
                "openAnim",
                cancellationToken);

            // This is raised only after the awaited open animation returns, so it does not fire if
            // that await throws.
            DoorOpened?.Invoke(this);
        }

        /// <summary>
        /// Поднимает дверь на передний план
        /// </summary>
        public void SetTopDrawOrder()
        {
            DrawOrder = TopDoorDrawOrder;
        }

        /// <summary>
        /// Включает анимацию свечения вокруг двери
        /// </summary>
        /// <param name="cancellationToken"> Отменяет анимацию</param>
        public Task ShowShineAnimationAsync(CancellationToken cancellationToken)
        {
            return _nextRoomGlow.PostStateMachineEventAsync(
                "show",
                cancellationToken);
        }

        /// <summary>
        /// Sparkles become children of the particles node, and ClearSparkles removes every child of
        /// that node, including nodes added other ways.
        /// </summary>
        public void AddSparkles(SparklesUiControl sparkles)
        {
            _particlesToPbStart.AddChild(sparkles);
        }

        public void ClearSparkles()
        {
            _particlesToPbStart.RemoveAllChildren();
        }

        /// <summary>
        /// Запускает атмосферную анимацию света бегущего по дверям
        /// </summary>
        /// <param name="random"> рандом для анимации</param>
        /// <param name="cancellationToken"> Отменяет анимацию</param>
        public void StartAtmosphereAnimation(Random random, CancellationToken cancellationToken)
        {
            // Incrementing the generation before starting means a loop from an earlier call stops
            // at its next generation check, so only one loop keeps cycling.
            _random = random;
            _showAtmosphereAnimation = true;
            _atmosphereAnimationGeneration++;
            RunAtmosphereAnimation(cancellationToken);
        }

        /// <summary>
        /// This is fire-and-forget, so callers never see its exceptions. Cancellation is swallowed
        /// here, but any other exception escapes the async void method. Nothing happens if the door
        /// is not Closed or the animation was stopped.
        /// </summary>
        private async void RunAtmosphereAnimation(CancellationToken cancellationToken)
        {
            if (NeedShowAtmosphereAnimation)
            {
                try
                {
                    await AtmosphereAnimation(cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    
                }
            }
        }

        /// <summary>
        /// One cycle waits a random 2 to 5 seconds measured in frame time (for example, Next
        /// returning 3 means 3000 ms), plays "show", and then schedules the next cycle through
        /// RunAtmosphereAnimation.
        /// </summary>
        private async Task AtmosphereAnimation(CancellationToken cancellationToken)
        {
            var generation = _atmosphereAnimationGeneration;
            await GameTimer.Wait(_random.Next(MinAtmosphereAnimationDelay, MaxAtmosphereAnimationDelay) * 1000,
                Game.FramePulse,
                cancellationToken);

            // After the pause, the cycle ends if the animation was stopped, the door left Closed,
            // or StartAtmosphereAnimation began a newer loop.
            if (NeedShowAtmosphereAnimation && generation == _atmosphereAnimationGeneration)
            {
                await _doorsAtmosphereAnimation.PostStateMachineEventAsync(
                    "show",
                    cancellationToken);
                // Checking again after the show animation matters because a restart during the
                // animation would otherwise leave two loops running.
                if (generation == _atmosphereAnimationGeneration)
                    RunAtmosphereAnimation(cancellationToken);
            }
        }

        /// <summary>
        /// Останавливает атмосферную анимацию
        /// </summary>
        public void StopAtmosphereAnimation()
        {
            // This only clears the flag and leaves the generation alone, so a pending wait still
            // runs to its end and the loop then quits at its check.
            _showAtmosphereAnimation = false;
        }

        /// <summary>
        /// This raises Picked only while subscribed, which SetState arranges only for the Closed
        /// state.
        /// </summary>
        private void OnClicked()
        {
            Picked?.Invoke(this);
        }
        /// <summary>
        /// Unlike PostStateMachineEventAsync, these senders return immediately without awaiting any
        /// animation.
        /// </summary>
        public void DoorStates_Closed() { _doorStates.StateMachine.SendEvent("closed"); }

        public void DoorStates_OpenAnim() { _doorStates.StateMachine.SendEvent("openAnim"); }

        public void DoorStates_Open() { _doorStates.StateMachine.SendEvent("open"); }

        public void Rewards_Default() { _rewards.StateMachine.SendEvent("default"); }

        public void Rewards_NothingAnim() { _rewards.StateMachine.SendEvent("nothingAnim"); }

        public void Rewards_Nothing() { _rewards.StateMachine.SendEvent("nothing"); }

        public void Rewards_ChestRewardAnim() { _rewards.StateMachine.SendEvent("chestRewardAnim"); }

        public void Rewards_ChestReward() { _rewards.StateMachine.SendEvent("chestReward"); }

        public void Rewards_SmallRewardAnim() { _rewards.StateMachine.SendEvent("smallRewardAnim"); }

        public void Rewards_SmallReward() { _rewards.StateMachine.SendEvent("smallReward"); }

        public void Rewards_MultiplierRewardAnim() { _rewards.StateMachine.SendEvent("multiplierRewardAnim"); }

        public void Rewards_MultiplierReward() { _rewards.StateMachine.SendEvent("multiplierReward"); }

        public void Rewards_BigRewardAnim() { _rewards.StateMachine.SendEvent("bigRewardAnim"); }

        public void Rewards_BigReward() { _rewards.StateMachine.SendEvent("bigReward"); }

        public void Rewards_CraftingRewardAnim() { _rewards.StateMachine.SendEvent("craftingRewardAnim"); }

        public void Rewards_CraftingReward() { _rewards.StateMachine.SendEvent("craftingReward"); }

        public void Rewards_UnifiedReward() { _rewards.StateMachine.SendEvent("unifiedReward"); }

        public void NextRoomGlow_Hide() { _nextRoomGlow.StateMachine.SendEvent("hide"); }

        public void NextRoomGlow_Show() { _nextRoomGlow.StateMachine.SendEvent("show"); }

        public void DoorsAtmosphereAnimation_Hide() { _doorsAtmosphereAnimation.StateMachine.SendEvent("hide"); }

        public void DoorsAtmosphereAnimation_Show() { _doorsAtmosphereAnimation.StateMachine.SendEvent("show"); }

        public void Button_Up() { _button.StateMachine.SendEvent("up"); }

        /// <summary>
        /// The lookup order matters because "scaleReward" is searched inside _rewards and
        /// "doorPrizeHolder" inside _scaleReward, and the base initialization runs only after every
        /// field is bound.
        /// </summary>
        protected override void InitializeComponents()
        {
            _doorStates = _sceneObject.FindById<ControlNode>("doorStates");
            _rewards = _sceneObject.FindById<ControlNode>("rewards");
            _nextRoomGlow = _sceneObject.FindById<ControlNode>("nextRoomGlow");
            _particlesToPbStart = _sceneObject.FindById<ControlNode>("particlesToPbStart");
            _button = _sceneObject.FindById<ButtonNode>("button");
			
            _doorsAtmosphereAnimation =  _sceneObject.FindById<ControlNode>("doorsAtmosphereAnimation");

            _scaleReward = _rewards.FindById<ContainerNode>("scaleReward");
            _doorPrizeHolder = _scaleReward.FindById<LinearLayoutGroupNode>("doorPrizeHolder");
			
            base.InitializeComponents();
        }
    }
}
