/*
 * Shows a total progress bar from TotalProgressBar/scene.object. The container's state machine
 * shows or hides it, and a ProgressBarNode plus a "current/target" label report progress.
 * UpdateProgress sets the value at once, while UpdateProgressSmoothlyAsync animates it and returns
 * a task the caller can await or cancel. Both cap the current score at the target first. Callers
 * fill the background, line, milestone and SKU icon holders, and can switch the discharge sound
 * node through its own state machine.
 */
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Legions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Legions.ProgressBar
{
    [SceneResource("Legions/TotalProgressBar/scene.object", AsyncStates.Default)]
    public class LegionsProgressBarUiControl : UiControl
    {
        protected ControlNode _barContainer;
        protected ProgressBarNode _totalProgressBar;
        protected ContainerNode _bgHolder;
        protected RenderStatesNode _lineBgHolder;
        protected BitmapTextNode _valueTxt;
        protected ContainerNode _milestoneIconHolder;
        protected ContainerNode _skuIconHolder;
        protected ControlNode _dischargeSound;

        public ContainerNode BackgroundHolder => _bgHolder;
        public ContainerNode LineHolder => _lineBgHolder;
        public ContainerNode MilestoneHolder => _milestoneIconHolder;
        public ContainerNode SkuIconHolder => _skuIconHolder;

        public LegionsProgressBarUiControl(ContainerNode node) : base(node)
        {
        }

        public void Show()
        {
            BarContainer_Show();
        }

        public void Hide()
        {
            BarContainer_Hide();
        }

        /// <summary>
        /// True only while the container's active state is exactly "hide"; the default state, or
        /// any other, reads as not hidden.
        /// </summary>
        public bool IsHidden => _barContainer.GetActiveStateId() == States.Hide;

        public void UpdateProgress(long currentScore, long targetScore)
        { 
            // Capped so the bar and label never pass the target: 1500 of 1000 becomes 1000 of
            // 1000. There is no lower bound, so a negative score reaches SetValues unchanged.
            if (currentScore > targetScore)
            {
                currentScore = targetScore;
            }
            
            // The bar's range runs from 0 to targetScore.
            _totalProgressBar.Numeric.SetValues(0, currentScore, targetScore);
            SetText(currentScore, targetScore);
        }

        public Task UpdateProgressSmoothlyAsync(long currentScore, long targetScore, CancellationToken token)
        {
            if (currentScore > targetScore)
            {
                currentScore = targetScore;
            }
            
            // The label shows the final numbers at once while the bar animates, and the fixed 500
            // is passed to the animation action as is.
            var animationAction = _totalProgressBar.GetAnimateProgressBarValueAction(targetScore, currentScore, 500);
            SetText(currentScore, targetScore);
            // The returned task comes from starting the action on the bar's frame pulse with the
            // caller's token.
            return _totalProgressBar.FramePulse.StartActionSafeAsync(animationAction, token);
        }

        private void SetText(long currentScore, long targetScore)
        {
            // Both numbers use the same formatting and are joined with a slash.
            _valueTxt.TextRenderer.Text = $"{currentScore.ToCommaSeparatedString()}/{targetScore.ToCommaSeparatedString()}";
        }

        public void BarContainer_Hide()
        {
            _barContainer.StateMachine.SendEvent(States.Hide);
        }

        public void BarContainer_Show()
        {
            _barContainer.StateMachine.SendEvent(States.Show);
        }

        public void DischargeSound_Default()
        {
            _dischargeSound.StateMachine.SendEvent(States.Default);
        }

        public void DischargeSound_Play()
        {
            _dischargeSound.StateMachine.SendEvent(States.Play);
        }

        protected override void InitializeComponents()
        {
            _barContainer = _sceneObject.FindById<ControlNode>("barContainer");
            _totalProgressBar = _barContainer.FindById<ProgressBarNode>("totalProgressBar");
            _bgHolder = _totalProgressBar.FindById<ContainerNode>("bgHolder");
            _lineBgHolder = _totalProgressBar.FindById<RenderStatesNode>("lineBgHolder");
            _valueTxt = _totalProgressBar.FindById<BitmapTextNode>("valueTxt");
            _milestoneIconHolder = _totalProgressBar.FindById<ContainerNode>("milestoneIconHolder");
            _skuIconHolder = _totalProgressBar.FindById<ContainerNode>("skuIconHolder");
            _dischargeSound = _totalProgressBar.FindById<ControlNode>("dischargeSound");

            base.InitializeComponents();
        }

        /// <summary>
        /// Event names for the container and sound machines; Hide is also the state id that
        /// IsHidden compares against.
        /// </summary>
        public static class States 
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string Default = "default";
            public const string Play = "play";
        }
    }
}
