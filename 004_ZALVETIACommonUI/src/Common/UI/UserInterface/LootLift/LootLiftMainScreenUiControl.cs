/*
 * Controls the loot lift main screen popup: it finds the scene's state-machine nodes by id,
 * exposes some of them as holders, and turns named events into state changes. Two kinds of trigger
 * coexist: the void methods call StateMachine.SendEvent and return at once, while the
 * Task-returning methods go through PostStateMachineEventAsync so callers can await the
 * transition. InitializeComponents fills the protected node fields, and OnInitialize then packs
 * four of them into per-slot lists and dictionaries. FlyToLootBankAnimationAsync is the one
 * multi-step sequence: it uses those per-slot collections to fly a reward from a luggage slot to a
 * destination item and then reset the slot.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Slots.Common.Analytics.SessionTracking;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    /// <summary>
    /// A popup layout backed by the named scene object. Every public method assumes the node fields
    /// were assigned by InitializeComponents, so none should be called before initialization.
    /// </summary>
    [SceneResource("LootLift/MainScreen/scene.object", AsyncStates.Immediate)]
    [NotUniquePerMoment(2)]
    public class LootLiftMainScreenUiControl : PopupV3Layout<Monosyne.Unit>
    {
        /// <summary>
        /// Milliseconds, because it is assigned to DurationInMilliseconds of the outbound move.
        /// </summary>
        private const float FlyAnimationDuration = 490;

        /// <summary>
        /// Index 0 holds slot 1's flying holder, so a 1-based slot number n maps to index n - 1.
        /// </summary>
        private List<ContainerNode> _flyingSkuHolders = new List<ContainerNode>();
        /// <summary>
        /// Parallel to _flyingSkuHolders: the same index selects the same slot's flying state node.
        /// </summary>
        private List<ControlNode> _flyingStates = new List<ControlNode>();
        /// <summary>
        /// Indexed from 0 by GetLuggageHolder, unlike the 1-based slot numbers used by the flying
        /// animation.
        /// </summary>
        private ContainerNode[] _luggageHolders;

        /// <summary>
        /// Keyed by 1-based slot number (1 to 4), so callers can trigger a slot's bloop without a
        /// switch.
        /// </summary>
        private Dictionary<int, Action> _bloopDict = new Dictionary<int, Action>();
        private Dictionary<int, Action> _staticDict = new Dictionary<int, Action>();

        /// <summary>
        /// Event names posted to the scene state machines. The same string is reused across
        /// different machines; Intro, for example, goes to both the background and the animation
        /// container.
        /// </summary>
        public static class States
        {
            public const string Intro = "intro";
            public const string OpenDoors = "openDoors";
            public const string CloseDoors = "closeDoors";
            public const string NextLevel = "nextLevel";
            public const string BgSoundOn = "bgSoundOn";
            public const string BgSoundOff = "bgSoundOff";
            public const string EmptySound = "emptySound";
            public const string Regular = "regular";
            public const string Safe = "safe";
            public const string Up = "up";
            public const string Empty = "empty";
            public const string Static = "static";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Idle = "idle";
            public const string SwitcharooIntro = "switcharooIntro";
            public const string SwitcharooOutro = "switcharooOutro";
            public const string Bloop = "bloop";
            public const string Out = "out";
            public const string NoSound = "noSound";
            public const string Ghost = "ghost";
            public const string OpenChest = "openChest";
        }

        public LootLiftMainScreenUiControl(ContainerNode node)
            : base(node) { }

        /// <summary>
        /// Reads fields that InitializeComponents assigns. If those lookups have not run first,
        /// every list and dictionary built here holds nulls.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _luggageHolders = new[] { _luggage1Holder, _luggage2Holder, _luggage3Holder, _luggage4Holder };
            _flyingSkuHolders = new List<ContainerNode>
            {
                _flyingStates1flyingSkuHolder,
                _flyingStates2flyingSkuHolder,
                _flyingStates3flyingSkuHolder,
                _flyingStates4flyingSkuHolder
            };
            _flyingStates = new List<ControlNode>
            {
                _flyingStates1,
                _flyingStates2,
                _flyingStates3,
                _flyingStates4
            };
            _bloopDict = new Dictionary<int, Action>
            {
                { 1, FlyingStates1_Bloop },
                { 2, FlyingStates2_Bloop },
                { 3, FlyingStates3_Bloop },
                { 4, FlyingStates4_Bloop },
            };
            _staticDict = new Dictionary<int, Action>
            {
                { 1, FlyingStates1_Static },
                { 2, FlyingStates2_Static },
                { 3, FlyingStates3_Static },
                { 4, FlyingStates4_Static },
            };
        }
        
        /// <summary>
        /// Handlers are attached directly to the info button's Clicked event, so adding or removing
        /// one requires _infoBtn to be assigned already.
        /// </summary>
        public event Action InfoButtonClicked
        {
            add => _infoBtn.Clicked += value;
            remove => _infoBtn.Clicked -= value;
        }

        /// <summary>
        /// Zero-based: i = 0 returns luggage 1's holder, and i = 4 throws IndexOutOfRangeException.
        /// </summary>
        public ContainerNode GetLuggageHolder(int i) => _luggageHolders[i];

        /// <summary>
        /// luggageId is 1-based and must be 1 to 4, otherwise ElementAt throws
        /// ArgumentOutOfRangeException. The steps run in order: reparent the reward, bloop, fly,
        /// play out, clear, snap back, set static. If cancellation ends one of the awaits, the
        /// remaining steps do not run.
        /// </summary>
        public async Task FlyToLootBankAnimationAsync(int luggageId, AbstractNode luggageSkuHolder,
            LootLiftSkuItemUiControl destination, CancellationToken cancellationToken)
        {
            var flyingSkuHolder = _flyingSkuHolders.ElementAt(luggageId - 1);
            // Moves the last child of the luggage's sku holder into the flying holder so it
            // travels with the flying node. An empty holder makes Last() throw
            // InvalidOperationException.
            flyingSkuHolder.AddChildWithRemoveParent((luggageSkuHolder.Children.Last()));
            var source = _flyingStates.ElementAt(luggageId - 1);
            FlyingStateBloop(luggageId);
            // Third argument 0 with an explicit 490 ms duration and linear interpolation, so the
            // node moves at constant speed to the computed point.
            var a = new MoveToPosition(source, CalculateRewardDestinationCoordinates(source, destination), 0)
                { InterpolateFunction = Monosyne.Vector2D.LinearInterpolation, DurationInMilliseconds = FlyAnimationDuration };
            await Game.FramePulse.StartActionSafeAsync(a, cancellationToken).WithCancellation(cancellationToken);
            // Awaiting the out transition before clearing keeps the reward visible until that
            // state finishes.
            await FlyingStatesOutAsync(luggageId);
            flyingSkuHolder.RemoveAllChildren();
            // A zero-duration move that puts the flying node back on the luggage's sku holder,
            // ready for the next flight from this slot.
            var b = new MoveToObject(source, luggageSkuHolder)
                { InterpolateFunction = Monosyne.Vector2D.LinearInterpolation, DurationInMilliseconds = 0f };
            await Game.FramePulse.StartActionSafeAsync(b, cancellationToken).WithCancellation(cancellationToken);
            FlyingStatesStatic(luggageId);
        }

        /// <summary>
        /// Returns the destination point in the coordinate space of source's parent, which is the
        /// space the move action positions source in.
        /// </summary>
        private static Monosyne.Vector2D CalculateRewardDestinationCoordinates(ControlNode source,
            LootLiftSkuItemUiControl destination)
        {
            // Only rect.Y is used, so the target is the destination's local point (0, rect.Y): its
            // local x origin at the rect's top offset.
            destination.LayoutElementInterface.GetCalculatedRect(out var rect);
            source.CalculateBounds();
            // Converts the local point to world space so it can be brought into another node's
            // space.
            var destinationInGlobalSpace = destination.CalculateLocalToWorld(new Monosyne.Vector2D(0, rect.Y));
            // Applies the inverse of source's parent transform to turn the world point into
            // parent-local coordinates.
            var result = source.Parent.TransformModel.InvertTransformVector(ref destinationInGlobalSpace);
            return new Monosyne.Vector2D(result.X, result.Y);
        }

        /// <summary>
        /// The null-conditional invoke makes the call do nothing whenever the lookup gives back no
        /// callback.
        /// </summary>
        private void FlyingStateBloop(int position)
        {
            var callback = _bloopDict.GetWithDefault(position);
            callback?.Invoke();
        }

        private void FlyingStatesStatic(int position)
        {
            var callback = _staticDict.GetWithDefault(position);
            callback?.Invoke();
        }

        /// <summary>
        /// Numbers outside 1 to 4 return an already completed task, so awaiting it continues at
        /// once.
        /// </summary>
        private Task FlyingStatesOutAsync(int position)
        {
            switch (position)
            {
                case 1:
                    return _flyingStates1.PostStateMachineEventAsync(States.Out);
                case 2:
                    return _flyingStates2.PostStateMachineEventAsync(States.Out);
                case 3:
                    return _flyingStates3.PostStateMachineEventAsync(States.Out);
                case 4:
                    return _flyingStates4.PostStateMachineEventAsync(States.Out);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The async wrappers below post the same events as their void counterparts but return a
        /// task and accept a cancellation token.
        /// </summary>
        public Task ShuffleLuggagesIntroAsync(CancellationToken cancellationToken)
        {
            return _luggagesHoldersStates.PostStateMachineEventAsync(States.SwitcharooIntro, cancellationToken);
        }

        public Task ShuffleLuggagesOutroAsync(CancellationToken cancellationToken)
        {
            return _luggagesHoldersStates.PostStateMachineEventAsync(States.SwitcharooOutro, cancellationToken);
        }

        public Task BgAnimStates_NextLevelAsync(CancellationToken cancellationToken)
        {
            return _bgAnimStates.PostStateMachineEventAsync(States.NextLevel, cancellationToken);
        }

        public Task AnimContainerStates_IntroAsync(CancellationToken cancellationToken)
        {
            return _animContainerStates.PostStateMachineEventAsync(States.Intro, cancellationToken);
        }

        public Task BacklightShowAsync(CancellationToken cancellationToken)
        {
            return _backlightStates.PostStateMachineEventAsync(States.Show, cancellationToken);
        }

        /// <summary>
        /// Stops the music only by sending BgSoundOff to the background state machine.
        /// </summary>
        public void StopBgMusic() => BgAnimStates_BgSoundOff();

        public void DisableLootLiftTutorialButton() => _infoBtn.Disabled = true;

        /// <summary>
        /// Returns false for every back-navigation request.
        /// </summary>
        public override bool OnNavigateBack() => false;

        /// <summary>
        /// Each method below sends one event to one node's state machine and does not wait for the
        /// transition to complete.
        /// </summary>
        public void BgAnimStates_Intro()
        {
            _bgAnimStates.StateMachine.SendEvent(States.Intro);
        }

        public void BgAnimStates_OpenDoors()
        {
            _bgAnimStates.StateMachine.SendEvent(States.OpenDoors);
        }

        public void BgAnimStates_CloseDoors()
        {
            _bgAnimStates.StateMachine.SendEvent(States.CloseDoors);
        }

        public void BgAnimStates_NextLevel()
        {
            _bgAnimStates.StateMachine.SendEvent(States.NextLevel);
        }

        public void BgAnimStates_BgSoundOn()
        {
            _bgAnimStates.StateMachine.SendEvent(States.BgSoundOn);
        }

        public void BgAnimStates_BgSoundOff()
        {
            _bgAnimStates.StateMachine.SendEvent(States.BgSoundOff);
        }

        public void FloorSoundStates_EmptySound()
        {
            _floorSoundStates.StateMachine.SendEvent(States.EmptySound);
        }

        public void FloorSoundStates_Regular()
        {
            _floorSoundStates.StateMachine.SendEvent(States.Regular);
        }

        public void FloorSoundStates_Safe()
        {
            _floorSoundStates.StateMachine.SendEvent(States.Safe);
        }

        public void InfoBtn_Up()
        {
            _infoBtn.StateMachine.SendEvent(States.Up);
        }

        public void AnimContainerStates_Empty()
        {
            _animContainerStates.StateMachine.SendEvent(States.Empty);
        }

        public void AnimContainerStates_Intro()
        {
            _animContainerStates.StateMachine.SendEvent(States.Intro);
        }

        public void AnimContainerStates_Static()
        {
            _animContainerStates.StateMachine.SendEvent(States.Static);
        }

        public void BacklightStates_Empty()
        {
            _backlightStates.StateMachine.SendEvent(States.Empty);
        }

        public void BacklightStates_Show()
        {
            _backlightStates.StateMachine.SendEvent(States.Show);
        }

        public void BacklightStates_Hide()
        {
            _backlightStates.StateMachine.SendEvent(States.Hide);
        }

        public void LuggagesHoldersStates_Static()
        {
            _luggagesHoldersStates.StateMachine.SendEvent(States.Static);
        }

        public void LuggagesHoldersStates_Idle()
        {
            _luggagesHoldersStates.StateMachine.SendEvent(States.Idle);
        }

        public void LuggagesHoldersStates_SwitcharooIntro()
        {
            _luggagesHoldersStates.StateMachine.SendEvent(States.SwitcharooIntro);
        }

        public void LuggagesHoldersStates_SwitcharooOutro()
        {
            _luggagesHoldersStates.StateMachine.SendEvent(States.SwitcharooOutro);
        }

        /// <summary>
        /// The per-slot Static and Bloop methods are the targets of _staticDict and _bloopDict. The
        /// Out variants send the same event that FlyingStatesOutAsync posts, but without waiting.
        /// </summary>
        public void FlyingStates1_Static()
        {
            _flyingStates1.StateMachine.SendEvent(States.Static);
        }

        public void FlyingStates1_Bloop()
        {
            _flyingStates1.StateMachine.SendEvent(States.Bloop);
        }

        public void FlyingStates1_Out()
        {
            _flyingStates1.StateMachine.SendEvent(States.Out);
        }

        public void FlyingStates2_Static()
        {
            _flyingStates2.StateMachine.SendEvent(States.Static);
        }

        public void FlyingStates2_Bloop()
        {
            _flyingStates2.StateMachine.SendEvent(States.Bloop);
        }

        public void FlyingStates2_Out()
        {
            _flyingStates2.StateMachine.SendEvent(States.Out);
        }

        public void FlyingStates3_Static()
        {
            _flyingStates3.StateMachine.SendEvent(States.Static);
        }

        public void FlyingStates3_Bloop()
        {
            _flyingStates3.StateMachine.SendEvent(States.Bloop);
        }

        public void FlyingStates3_Out()
        {
            _flyingStates3.StateMachine.SendEvent(States.Out);
        }

        public void FlyingStates4_Static()
        {
            _flyingStates4.StateMachine.SendEvent(States.Static);
        }

        public void FlyingStates4_Bloop()
        {
            _flyingStates4.StateMachine.SendEvent(States.Bloop);
        }

        public void FlyingStates4_Out()
        {
            _flyingStates4.StateMachine.SendEvent(States.Out);
        }

        public void DailyQuestStates_Hide()
        {
            _dailyQuestStates.StateMachine.SendEvent(States.Hide);
        }

        public void DailyQuestStates_Show()
        {
            _dailyQuestStates.StateMachine.SendEvent(States.Show);
        }

        public void LuggageSoundStates_NoSound()
        {
            _luggageSoundStates.StateMachine.SendEvent(States.NoSound);
        }

        public void LuggageSoundStates_Regular()
        {
            _luggageSoundStates.StateMachine.SendEvent(States.Regular);
        }

        public void LuggageSoundStates_Ghost()
        {
            _luggageSoundStates.StateMachine.SendEvent(States.Ghost);
        }

        public void LuggageSoundStates_OpenChest()
        {
            _luggageSoundStates.StateMachine.SendEvent(States.OpenChest);
        }

        /// <summary>
        /// Top-level nodes are found on _sceneObject and nested ones on the parent found just
        /// before them, so a parent's lookup must come before its children's.
        /// base.InitializeComponents runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bgAnimStates = _sceneObject.FindById<ControlNode>("bgAnimStates");
            _infoBtn = _sceneObject.FindById<ButtonNode>("infoBtn");
            _animContainerStates = _sceneObject.FindById<ControlNode>("animContainerStates");
            _backlightStates = _sceneObject.FindById<ControlNode>("backlightStates");
            _luggagesHoldersStates = _sceneObject.FindById<ControlNode>("luggagesHoldersStates");
            _flyingStates1 = _sceneObject.FindById<ControlNode>("flyingStates1");
            _flyingStates2 = _sceneObject.FindById<ControlNode>("flyingStates2");
            _flyingStates3 = _sceneObject.FindById<ControlNode>("flyingStates3");
            _flyingStates4 = _sceneObject.FindById<ControlNode>("flyingStates4");
            _dailyQuestStates = _sceneObject.FindById<ControlNode>("DailyQuestStates");
            _luggageSoundStates = _sceneObject.FindById<ControlNode>("luggageSoundStates");
            _topPlaceholder = _bgAnimStates.FindById<ContainerNode>("topPlaceholder");
            _floorSoundStates = _bgAnimStates.FindById<ControlNode>("floorSoundStates");
            _elevator_sweep_mc = _bgAnimStates.FindById<RenderStatesNode>("elevator_sweep_mc");
            _rightPlaceholder = _animContainerStates.FindById<RenderStatesNode>("rightPlaceholder");
            _leftPlaceholder = _animContainerStates.FindById<RenderStatesNode>("leftPlaceholder");
            _luggage2Holder = _luggagesHoldersStates.FindById<ContainerNode>("luggage2Holder");
            _luggage1Holder = _luggagesHoldersStates.FindById<ContainerNode>("luggage1Holder");
            _luggage4Holder = _luggagesHoldersStates.FindById<ContainerNode>("luggage4Holder");
            _luggage3Holder = _luggagesHoldersStates.FindById<ContainerNode>("luggage3Holder");
            _dailyQuestPlaceholder = _dailyQuestStates.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("dailyQuestPlaceholder");
            // All four lookups use the same id, "flyingSkuHolder". Searching under a different
            // flying state each time gives each slot its own holder.
            _flyingStates1flyingSkuHolder = _flyingStates1.FindById<RenderStatesNode>("flyingSkuHolder");
            _flyingStates2flyingSkuHolder = _flyingStates2.FindById<RenderStatesNode>("flyingSkuHolder");
            _flyingStates3flyingSkuHolder = _flyingStates3.FindById<RenderStatesNode>("flyingSkuHolder");
            _flyingStates4flyingSkuHolder = _flyingStates4.FindById<RenderStatesNode>("flyingSkuHolder");
            base.InitializeComponents();
        }

        /// <summary>
        /// Assigned in InitializeComponents; protected so derived classes can reach the scene nodes
        /// directly.
        /// </summary>
        protected ControlNode _bgAnimStates;

        protected ButtonNode _infoBtn;

        protected ControlNode _animContainerStates;

        protected ControlNode _backlightStates;

        protected ControlNode _luggagesHoldersStates;

        protected ControlNode _flyingStates1;

        protected ControlNode _flyingStates2;

        protected ControlNode _flyingStates3;

        protected ControlNode _flyingStates4;

        protected ControlNode _dailyQuestStates;

        protected ControlNode _luggageSoundStates;

        protected ContainerNode _topPlaceholder;

        /// <summary>
        /// Exposes the left, right and top placeholders under names that say what they hold.
        /// </summary>
        public ContainerNode LootBankHolder => _leftPlaceholder;

        public ContainerNode FloorIndicatorHolder => _rightPlaceholder;

        public ContainerNode MessageBarHolder => _topPlaceholder;

        protected ControlNode _floorSoundStates;

        protected RenderStatesNode _elevator_sweep_mc;

        protected RenderStatesNode _rightPlaceholder;

        protected RenderStatesNode _leftPlaceholder;

        protected ContainerNode _luggage2Holder;

        protected ContainerNode _luggage1Holder;

        protected ContainerNode _luggage4Holder;

        protected ContainerNode _luggage3Holder;

        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _dailyQuestPlaceholder;

        /// <summary>
        /// Stored as RenderStatesNode but added to the List&lt;ContainerNode&gt; in OnInitialize,
        /// which compiles only because RenderStatesNode converts to ContainerNode.
        /// </summary>
        protected RenderStatesNode _flyingStates1flyingSkuHolder;

        protected RenderStatesNode _flyingStates2flyingSkuHolder;

        protected RenderStatesNode _flyingStates3flyingSkuHolder;

        protected RenderStatesNode _flyingStates4flyingSkuHolder;
    }
}
