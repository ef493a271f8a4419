/*
 * Drives a power item card, loaded synchronously, through named state machines for the item, its
 * icon, progress visibility, bar colour, sound and highlight animation. SetProgress fills the bar,
 * writes a progress/goal label and turns the bar green once the goal is met, otherwise orange.
 * OnInitialize hooks the highlight animation so a changeCounter event raises ProgressHighlighted
 * with this control. Reset clears holder content, subscribers and visuals so the instance can be
 * shown again for another item.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.CardItems
{
    [SceneResource(
        ResourcePath = SceneResourcePath,
        LoadingType = AsyncStates.Sync
    )]
    [NotUniquePerMoment(40)]
    public class GenericAlbumPowerItemUiControl : UiControl, IResettable
    {
        /// <summary>
        /// Event names matching the literals sent by the helper methods below.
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

        private const string SceneResourcePath = "GenericAlbum/CardItems/powerItem.object";

        /// <summary>
        /// Scene nodes assigned in InitializeComponents; every member that uses them needs that to
        /// have run first.
        /// </summary>
        protected ControlNode _backgroundHolder;
        protected ControlNode _item;
        protected ControlNode _progressStates;
        protected BitmapTextNode _progressTxt;
        protected ControlNode _scratchCard;
        protected ControlNode _progressAnim;
        protected ControlNode _iconStates;
        protected ProgressBarNode _progressBar;
        protected ControlNode _placeholder;
        protected ContainerNode _itemImageBounds;
        protected ControlNode _progressColor;
        protected ControlNode _soundStates;

        /// <summary>
        /// Raised with this control when the progress animation emits changeCounter; Reset removes
        /// every subscriber.
        /// </summary>
        public event Action<GenericAlbumPowerItemUiControl> ProgressHighlighted;

        /// <summary>
        /// Holders that receive child nodes from outside; Reset removes all of their children.
        /// </summary>
        public ContainerNode BackgroundHolder => _backgroundHolder;
        public ContainerNode ImageHolder => _itemImageBounds;
        public ContainerNode ScratchCardHolder => _scratchCard;

        public GenericAlbumPowerItemUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Clearing first keeps repeated initialization from stacking filters, leaving a single
        /// changeCounter filter that raises ProgressHighlighted.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            _progressAnim.EventFilters.Clear();
            _progressAnim.EventFilters.Add(new EventFilterByEventName("changeCounter", () => ProgressHighlighted?.Invoke(this)));
        }

        /// <summary>
        /// Only starts the show animation; ProgressHighlighted fires later, and only if that
        /// animation's state machine emits changeCounter.
        /// </summary>
        public void StartHighlightAnimation()
        {
            ProgressAnim_Show();
        }

        /// <summary>
        /// Changes only the bar's value, keeping the range set by SetProgress or Reset.
        /// </summary>
        public void SetProgressValue(float progress)
        {
            _progressBar.Numeric.Value = progress;
        }

        /// <summary>
        /// For progress 3 and goal 5 the bar gets 0, 3, 5, the label reads "3/5" and the colour is
        /// orange; at 5 of 5 or 7 of 5 it turns green, and the label shows the raw numbers, so
        /// "7/5" can appear.
        /// </summary>
        public void SetProgress(int progress, int goal)
        {
            SetProgressGoal(progress, goal);
            SetProgressText(progress, goal);
            SetProgressGoalReachedState(progress >= goal);
        }

        public void PlayProgressSound()
        {
            SoundStates_SoundPlay();
        }

        public void StopProgressSound()
        {
            SoundStates_SoundStop();
        }

        public void SetUncollectedItemState()
        {
            Item_NotCollected();
        }

        public void SetCollectedItemState()
        {
            Item_Collected();
        }

        public void SetWidgetItemState()
        {
            IconStates_Widget();
        }

        public void HideProgressBar()
        {
            ProgressStates_Hide();
        }

        private void SetProgressGoalReachedState(bool goalReached)
        {
            if (goalReached)
            {
                ProgressColor_Green();
            }
            else
            {
                ProgressColor_Orange();
            }
        }

        private void SetProgressText(int progress, int goal)
        {
            _progressTxt.TextLineRenderer.Text = $"{progress}/{goal}";
        }

        /// <summary>
        /// Passes zero, the progress and the goal to the bar's numeric model, the same argument
        /// pattern Reset uses with 0, 0, 1.
        /// </summary>
        private void SetProgressGoal(int progress, int goal)
        {
            _progressBar.Numeric.SetValues(0, progress, goal);
        }

        /// <summary>
        /// Empties all three holders, drops every ProgressHighlighted subscriber so earlier owners'
        /// handlers stop firing, and returns each state machine to its starting look: collected
        /// item, default icon, visible progress, orange bar, stopped sound and default highlight.
        /// The bar is set to 0, 0, 1 and the label emptied, so leftover progress from the previous
        /// item does not show.
        /// </summary>
        public void Reset()
        {
            BackgroundHolder.RemoveAllChildren();
            ImageHolder.RemoveAllChildren();
            ScratchCardHolder.RemoveAllChildren();

            ProgressHighlighted = null;

            Item_Collected();
            IconStates_Default();
            ProgressStates_Show();

            _progressBar.Numeric.SetValues(0, 0, 1);
            ProgressColor_Orange();
            SoundStates_SoundStop();
            _progressTxt.TextLineRenderer.Text = string.Empty;
            ProgressAnim_Default();
        }

        public void Item_Collected()
        {
            _item.StateMachine.SendEvent("collected");
        }

        public void Item_NotCollected()
        {
            _item.StateMachine.SendEvent("not_collected");
        }

        public void Item_CollectedAnim()
        {
            _item.StateMachine.SendEvent("collected_anim");
        }

        public void Item_GrayItem()
        {
            _item.StateMachine.SendEvent("grayItem");
        }

        public void Item_ExtraSetUncollected()
        {
            _item.StateMachine.SendEvent("extraSetUncollected");
        }

        public void IconStates_Default()
        {
            _iconStates.StateMachine.SendEvent("default");
        }

        public void IconStates_Widget()
        {
            _iconStates.StateMachine.SendEvent("widget");
        }

        public void IconStates_Special()
        {
            _iconStates.StateMachine.SendEvent("special");
        }

        public void ProgressStates_Show()
        {
            _progressStates.StateMachine.SendEvent("show");
        }

        public void ProgressStates_Hide()
        {
            _progressStates.StateMachine.SendEvent("hide");
        }

        public void ProgressColor_Orange()
        {
            _progressColor.StateMachine.SendEvent("orange");
        }

        public void ProgressColor_Green()
        {
            _progressColor.StateMachine.SendEvent("green");
        }

        public void SoundStates_SoundStop()
        {
            _soundStates.StateMachine.SendEvent("soundStop");
        }

        public void SoundStates_SoundPlay()
        {
            _soundStates.StateMachine.SendEvent("soundPlay");
        }

        public void ProgressAnim_Default()
        {
            _progressAnim.StateMachine.SendEvent("default");
        }

        public void ProgressAnim_Show()
        {
            _progressAnim.StateMachine.SendEvent("show");
        }

        /// <summary>
        /// Lookups follow the scene hierarchy: iconStates under item, progressBar under
        /// progressStates, placeholder under scratchCard, the image bounds under iconStates, and
        /// colour and sound states under progressBar, so each parent must be assigned before its
        /// children.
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
