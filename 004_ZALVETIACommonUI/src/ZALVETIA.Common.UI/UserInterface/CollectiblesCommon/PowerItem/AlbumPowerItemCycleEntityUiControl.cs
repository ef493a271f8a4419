/*
 * Wraps one power item scene object: it finds the item's child nodes, writes the counter text and
 * progress bar values, and turns state requests into named events on four state machines (the item
 * itself, the bar colour, the bar sound and the progress animation). The Set* methods send an
 * event and return straight away, while the Show* methods post the same events through
 * PostStateMachineEventAsync and hand back a task the caller can await. InitializeComponents fills
 * the node fields, and OnInitialize then hooks the progress animation node so that its
 * "changeCounter" event is raised again as CounterChanged.
 */
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;
using System.Diagnostics.Contracts;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.PowerItem
{
    [NotUniquePerMoment(8)]
    [DynamicSceneResource("{RomanRiddle}/PowerItem/PowerItem.object")]
    public class AlbumPowerItemCycleEntityUiControl : UiControl
    {
        /// <summary>
        /// Root of the item's node tree, and the target of every PowerItem_* and Show* call; the
        /// other nodes below are looked up under it or under its descendants in
        /// InitializeComponents.
        /// </summary>
        protected ControlNode _powerItem;
        protected ProgressBarNode _progressBar;
        protected BitmapTextNode _txt;
        protected ContainerNode _scratchCard;
        protected ControlNode _progressAnim;
        protected ContainerNode _itemsPlaceholder;
        /// <summary>
        /// Resolved in InitializeComponents like the other nodes, so the lookup fails there if the
        /// scene has no node with this id.
        /// </summary>
        protected ContainerNode _change;
        protected ControlNode _colorFoProgressBar;
        protected ControlNode _soundStates;
        protected ContainerNode _placeholder;

        public ContainerNode ItemImageHolder => _itemsPlaceholder;

        public ContainerNode ScratchCardHolder => _scratchCard;

        /// <summary>
        /// Raised with no arguments each time the progress animation node emits "changeCounter", so
        /// subscribers can refresh the counter in step with the animation.
        /// </summary>
        public event Action CounterChanged;

        public AlbumPowerItemCycleEntityUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // The base call comes first, and the lines after it read _progressAnim, so they depend
            // on InitializeComponents having already set that field.
            base.OnInitialize();

            // Clearing first removes any filters already on the node, so initializing again does
            // not stack a second handler and CounterChanged fires once per event.
            _progressAnim.EventFilters.Clear();
            _progressAnim.EventFilters.Add(new EventFilterByEventName("changeCounter", () =>
            {
                // The null-conditional call makes an event with no subscribers a no-op rather than
                // an error.
                CounterChanged?.Invoke();
            }));
        }

        public void SetNotCollectedState()
        {
            PowerItem_PowerNotCollected();
        }

        /// <summary>
        /// Unlike its Set* neighbours, this drives the progress animation node to "show" and leaves
        /// the power item state alone; that node is the one whose "changeCounter" event leads to
        /// CounterChanged.
        /// </summary>
        public void StartCollectedState()
        {
            ProgressAnim_Show();
        }

        public void SetCollectedState()
        {
            PowerItem_PowerCollected();
        }

        public void SetCompletedMilestoneState()
        {
            PowerItem_PowerCompleted();
        }

        public void SetProgressionAnimationState()
        {
            PowerItem_PowerProgressAnim();
        }

        public void SetCompletedMilestoneAnimationState()
        {
            PowerItem_PowerCompletedAnim();
        }

        public void SetCompletionAnimationState()
        {
            PowerItem_PowerFinishAnim();
        }

        /// <summary>
        /// These send the same event names as the PowerItem_* methods, but through the async post,
        /// so a caller can await the task before starting the next step.
        /// </summary>
        public Task ShowPowerInProgressAnimationState()
        {
            return _powerItem.PostStateMachineEventAsync(States.PowerProgressAnim);
        }

        public Task ShowPowerCompletionMilestoneAnimationState()
        {
            return _powerItem.PostStateMachineEventAsync(States.PowerCompletedAnim);
        }

        public Task ShowPowerFinishAnimationState()
        {
            return _powerItem.PostStateMachineEventAsync(States.PowerFinishAnim);
        }

        public Task ShowPowerFinalAnimationState()
        {
            return _powerItem.PostStateMachineEventAsync(States.PowerFinalAnim);
        }

        public void SetFinishedState()
        {
            PowerItem_PowerFinished();
        }

        public void SetFinalState()
        {
            PowerItem_PowerFinal();
        }

        /// <summary>
        /// Writes the raw numbers with no clamping, so count 3 and goal 10 display "3/10", and
        /// count 12 with goal 10 displays "12/10".
        /// </summary>
        public void SetAmount(int count, int goal)
        {
            _txt.TextLineRenderer.Text = $"{count}/{goal}";
        }

        public void UpdateProgress(int currentProgress, int goal)
        {
            // Sets the bar's value and goal in one call, with 0 as the first argument; unlike
            // SetProgress it replaces the goal as well.
            _progressBar.Numeric.SetValues(0, currentProgress, goal);
        }
        public void SetProgress(float currentProgress)
        {
            // Changes only the current value and keeps whatever goal UpdateProgress set last, so
            // UpdateProgress should run first for the value to be read against the right goal.
            _progressBar.Numeric.Value = currentProgress;
        }

        public void SetProgressSoundState(bool isPlaying)
        {
            // true sends "soundPlay" and false sends "soundStop"; the early return makes sure only
            // one of the two events goes out per call.
            if (isPlaying)
            {
                SoundStates_SoundPlay();
                return;
            }

            SoundStates_SoundStop();
        }

        public void PowerItem_PowerNotCollected()
        {
            // Each PowerItem_* method sends exactly one name from States to the item's state
            // machine and does nothing else; the Set* methods above are thin aliases for them.
            _powerItem.StateMachine.SendEvent(States.PowerNotCollected);
        }

        public void PowerItem_PowerProgressAnim()
        {
            _powerItem.StateMachine.SendEvent(States.PowerProgressAnim);
        }

        public void PowerItem_PowerCollected()
        {
            _powerItem.StateMachine.SendEvent(States.PowerCollected);
        }

        public void PowerItem_PowerCompletedAnim()
        {
            _powerItem.StateMachine.SendEvent(States.PowerCompletedAnim);
        }

        public void PowerItem_PowerCompleted()
        {
            _powerItem.StateMachine.SendEvent(States.PowerCompleted);
        }

        public void PowerItem_PowerFinishAnim()
        {
            _powerItem.StateMachine.SendEvent(States.PowerFinishAnim);
        }

        public void PowerItem_PowerFinished()
        {
            _powerItem.StateMachine.SendEvent(States.PowerFinished);
        }

        public void PowerItem_PowerFinalAnim()
        {
            _powerItem.StateMachine.SendEvent(States.PowerFinalAnim);
        }

        public void PowerItem_PowerFinal()
        {
            _powerItem.StateMachine.SendEvent(States.PowerFinal);
        }

        public void ColorFoProgressBar_Orange()
        {
            // This node sits under the progress bar and only receives "orange" or "green".
            _colorFoProgressBar.StateMachine.SendEvent(States.Orange);
        }

        public void ColorFoProgressBar_Green()
        {
            _colorFoProgressBar.StateMachine.SendEvent(States.Green);
        }

        public void SoundStates_SoundStop()
        {
            _soundStates.StateMachine.SendEvent(States.SoundStop);
        }

        public void SoundStates_SoundPlay()
        {
            _soundStates.StateMachine.SendEvent(States.SoundPlay);
        }

        public void ProgressAnim_Default()
        {
            _progressAnim.StateMachine.SendEvent(States.Default);
        }

        public void ProgressAnim_Show()
        {
            _progressAnim.StateMachine.SendEvent(States.Show);
        }

        protected override void InitializeComponents()
        {
            // The order matters: _powerItem has to be found first because every other lookup
            // searches beneath it, and the colour and sound nodes search beneath _progressBar,
            // which is found just before them.
            _powerItem = _sceneObject.FindById<ControlNode>("powerItem");
            _progressBar = _powerItem.FindById<ProgressBarNode>("progressBar");
            _txt = _powerItem.FindById<BitmapTextNode>("txt");
            _scratchCard = _powerItem.FindById<ContainerNode>("scratchCard");
            _progressAnim = _powerItem.FindById<ControlNode>("progressAnim");
            _itemsPlaceholder = _powerItem.FindById<ContainerNode>("itemsPlaceholder");
            _change = _powerItem.FindById<ContainerNode>("change");
            _colorFoProgressBar = _progressBar.FindById<ControlNode>("ColorFoProgressBar");
            _soundStates = _progressBar.FindById<ControlNode>("soundStates");
            _placeholder = _scratchCard.FindById<ContainerNode>("placeholder");
            // The base call runs last, so it sees the fields already set.
            base.InitializeComponents();
        }

        /// <summary>
        /// The event names sent to the state machines; each must match a name defined in the scene
        /// resource, or the event has nothing to act on.
        /// </summary>
        public static class States
        {
            public const string PowerNotCollected = "powerNotCollected";
            public const string PowerProgressAnim = "powerProgressAnim";
            public const string PowerCollected = "powerCollected";
            public const string PowerCompletedAnim = "powerCompletedAnim";
            public const string PowerCompleted = "powerCompleted";
            public const string PowerFinishAnim = "powerFinishAnim";
            public const string PowerFinished = "powerFinished";
            public const string PowerFinalAnim = "powerFinalAnim";
            public const string PowerFinal = "powerFinal";
            public const string Orange = "orange";
            public const string Green = "green";
            public const string SoundStop = "soundStop";
            public const string SoundPlay = "soundPlay";
            public const string Default = "default";
            public const string Show = "show";
        }
    }
}
