/*
 * Wraps a power-item card in the album by finding a set of named scene nodes and changing their
 * look through event names from States sent to each node's state machine. It also writes progress
 * both as text and on a progress bar. Holders for the item image, background and scratch card are
 * exposed so callers can add their own content. When the progressAnim node emits changeCounter,
 * the control raises CounterChanged, so callers can update the count in step with that node.
 * InitializeComponents has to run before the other members, because they dereference the fields it
 * fills.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common;
using Slots.Common.Scene;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.PowerItem
{
    [NotUniquePerMoment(8)]
    [DynamicSceneResource("GenericAlbum/CardItems/powerItem.object")]
    public class GenericAlbumPowerItemCycleEntityUiControl : UiControl
    {
        protected ControlNode _backgroundHolder = null!; /* generated */
        protected ControlNode _item = null!; /* generated */
        protected ControlNode _progressStates = null!; /* generated */
        protected BitmapTextNode _progressTxt = null!; /* generated */
        protected ControlNode _scratchCard = null!; /* generated */
        protected ControlNode _progressAnim = null!; /* generated */
        protected ControlNode _iconStates = null!; /* generated */
        protected ProgressBarNode _progressBar = null!; /* generated */
        protected ControlNode _placeholder = null!; /* generated */
        protected ContainerNode _itemImageBounds = null!; /* generated */
        protected ControlNode _progressColor = null!; /* generated */
        protected ControlNode _soundStates = null!; /* generated */
        
        /// <summary>
        /// Found two levels down, first under item and then under iconStates.
        /// </summary>
        public ContainerNode ImageHolder => _itemImageBounds;
        public ContainerNode BackgroundHolder => _backgroundHolder;
        public ContainerNode ScratchCardHolder => _scratchCard;

        /// <summary>
        /// Raised with no arguments by the progressAnim event filter added in OnInitialize, each
        /// time that node emits changeCounter.
        /// </summary>
        public event Action CounterChanged;

        public GenericAlbumPowerItemCycleEntityUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Clearing first leaves exactly one changeCounter filter on progressAnim even if
            // OnInitialize runs again, and it also drops any other filters on that node.
            // _progressAnim must already be assigned by InitializeComponents here.
            _progressAnim.EventFilters.Clear();
            _progressAnim.EventFilters.Add(new EventFilterByEventName("changeCounter", () => CounterChanged?.Invoke()));
        }

        /// <summary>
        /// Event names sent to the node state machines, and each string has to match an event in
        /// powerItem.object. Some names go to more than one node: show goes to both progressStates
        /// and progressAnim, and default goes to both iconStates and progressAnim.
        /// </summary>
        public static class States
        {
            public const string Collected = "collected";
            public const string NotCollected = "not_collected";
            public const string CollectedAnim = "collected_anim";
            public const string GrayItem = "grayItem";
            public const string ExtraSetUncollected = "extraSetUncollected";
            public const string Default = "default";
            public const string Widget = "widget";
            public const string Special = "special";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Orange = "orange";
            public const string Green = "green";
            public const string SoundStop = "soundStop";
            public const string SoundPlay = "soundPlay";
        }
        
        /// <summary>
        /// Only starts the progress animation by sending show to progressAnim, and the item node is
        /// not switched to collected here.
        /// </summary>
        public void StartCollectedState()
        {
            ProgressAnim_Show();
        }

        public void SetProgressionAnimationState()
        {
        }

        public void SetCompletedMilestoneAnimationState()
        {
        }

        public void SetCompletionAnimationState()
        {
        }
        
        public Task ShowPowerInProgressAnimationState()
        {
            return Task.CompletedTask;
        }
        
        public Task ShowPowerCompletionMilestoneAnimationState()
        {
            return Task.CompletedTask;
        }
        
        public Task ShowPowerFinishAnimationState()
        {
            return Task.CompletedTask;
        }
        
        public Task ShowPowerFinalAnimationState()
        {
            return Task.CompletedTask;
        }

        public void ShowPowerFinalAnimation()
        {
        }
        
        /// <summary>
        /// Writes the raw numbers as count slash goal, so count 3 and goal 10 show as 3/10. Nothing
        /// is clamped, so 12 and 10 show as 12/10.
        /// </summary>
        public void SetAmount(int count, int goal)
        {
            _progressTxt.TextLineRenderer.Text = $"{count}/{goal}";
        }

        /// <summary>
        /// Passes 0, currentProgress and goal to the bar's numeric model in one call, for example
        /// 0, 3 and 10. SetProgress below writes only Value as a float and passes no goal.
        /// </summary>
        public void UpdateProgress(int currentProgress, int goal)
        {
            _progressBar.Numeric.SetValues(0, currentProgress, goal);
        }

        public void SetProgress(float currentProgress)
        {
            _progressBar.Numeric.Value = currentProgress;
        }

        /// <summary>
        /// Completion is shown only by switching the bar colour to green, and ProgressColor_Orange
        /// is the way to turn it back to orange.
        /// </summary>
        public void SetProgressCompletedState()
        {
            ProgressColor_Green();
        }

        /// <summary>
        /// true sends soundPlay and false sends soundStop to the soundStates node under the
        /// progress bar.
        /// </summary>
        public void SetProgressSoundState(bool isPlaying)
        {
            if (isPlaying)
                SoundStates_SoundPlay();
            else
                SoundStates_SoundStop();
        }
        
        public  void Item_Collected()
        {
            _item.StateMachine.SendEvent(States.Collected);
        }
        public  void Item_NotCollected()
        {
            _item.StateMachine.SendEvent(States.NotCollected);
        }
        public  void Item_CollectedAnim()
        {
            _item.StateMachine.SendEvent(States.CollectedAnim);
        }
        public  void Item_GrayItem()
        {
            _item.StateMachine.SendEvent(States.GrayItem);
        }
        
        public  void Item_ExtraSetUncollected()
        {
            _item.StateMachine.SendEvent(States.ExtraSetUncollected);
        }
        
        public  void IconStates_Default()
        {
            _iconStates.StateMachine.SendEvent(States.Default);
        }
        public  void IconStates_Widget()
        {
            _iconStates.StateMachine.SendEvent(States.Widget);
        }
        public  void IconStates_Special()
        {
            _iconStates.StateMachine.SendEvent(States.Special);
        }
        public  void ProgressStates_Show()
        {
            _progressStates.StateMachine.SendEvent(States.Show);
        }
        public  void ProgressStates_Hide()
        {
            _progressStates.StateMachine.SendEvent(States.Hide);
        }
        public  void ProgressColor_Orange()
        {
            _progressColor.StateMachine.SendEvent(States.Orange);
        }
        public  void ProgressColor_Green()
        {
            _progressColor.StateMachine.SendEvent(States.Green);
        }
        public  void SoundStates_SoundStop()
        {
            _soundStates.StateMachine.SendEvent(States.SoundStop);
        }
        public  void SoundStates_SoundPlay()
        {
            _soundStates.StateMachine.SendEvent(States.SoundPlay);
        }
        public  void ProgressAnim_Default()
        {
            _progressAnim.StateMachine.SendEvent(States.Default);
        }

        public  void ProgressAnim_Show()
        {
            _progressAnim.StateMachine.SendEvent(States.Show);
        }

        /// <summary>
        /// Lookups run parent first: iconStates is searched in item, progressBar in progressStates,
        /// and progressColor and soundStates in progressBar. Moving a line above its parent's
        /// lookup would search a null node. All fields are set before base.InitializeComponents is
        /// called.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _item = _sceneObject.FindById<ControlNode>("item");
            _progressStates = _sceneObject.FindById<ControlNode>("progressStates");
            _progressTxt = _sceneObject.FindById<BitmapTextNode>("progressTxt");
            _scratchCard = _sceneObject.FindById<ControlNode>("scratchCard");
            _progressAnim = _sceneObject.FindById<ControlNode>("progressAnim");
            _iconStates = _item.FindById<ControlNode>("iconStates");
            _progressBar = _progressStates.FindById<ProgressBarNode>("progressBar");
            _placeholder = _scratchCard.FindById<ControlNode>("placeholder");
            _itemImageBounds = _iconStates.FindById<ContainerNode>("itemImageBounds");
            _progressColor = _progressBar.FindById<ControlNode>("progressColor");
            _soundStates = _progressBar.FindById<ControlNode>("soundStates");
            base.InitializeComponents();
        }
    }
}
