/*
 * Keeps the Slot 231 feature panel in step with the progressive state in the current response. It
 * fills the progress bar with the ratio of current progress to size and writes the points text as
 * "current/size". Nodes are looked up in Initialize. Updates happen when the InitGame state is
 * entered and on every runner pass.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot231.DataProvider;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot231
{
    public class Slot231ProgressPanelComponent : SlotComponent, IRunnerComponent
    {
        private readonly ISlot231ResponseProvider _responseProvider;
        private ProgressBarNode _progressBar;
        private AbstractTextRendererNode _pointsText;

        public Slot231ProgressPanelComponent(ISlot231ResponseProvider responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The progress bar is looked up inside the feature panel node rather than across the
            // whole slot scene.
            _progressBar = MachineEnvironment.SlotScene
                .FindById<AbstractNode>(Slot231NodeId.FeaturePanel)
                .FindById<ProgressBarNode>(Slot231NodeId.FeaturePanelProgressBar);

            _pointsText = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>(Slot231NodeId.PointsText);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += InitGameParamedEntered;
        }

        public override void Unsubscribe()
        {
            // GameStateMachine can be null at unsubscribe time, so the handler is only detached
            // when it exists.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= InitGameParamedEntered;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// Both responses are ignored; the values are read from the response provider instead.
        /// </summary>
        private void InitGameParamedEntered(SpinResponse current, SpinResponse previous)
        {
            UpdateProgress();
        }

        public void Run(Awaiter<bool> awaiter)
        {
            UpdateProgress();
        }

        private void UpdateProgress()
        {
            ProgressiveState progressive = _responseProvider.Current.Progressive;
            _progressBar.Numeric.Value = GetCurrentProgressBarValue(progressive);
            _pointsText.TextRenderer.Text = GetText(progressive);
        }

        /// <summary>
        /// Only the displayed number is capped at the size. With currentProgress 12 and
        /// progressiveSize 10, the text shows "10/10".
        /// </summary>
        private string GetText(ProgressiveState progressive)
        {
            int currentValue = progressive.currentProgress;
            if (currentValue > progressive.progressiveSize)
            {
                currentValue = progressive.progressiveSize;
            }
            
            return $"{currentValue}/{progressive.progressiveSize}";
        }

        private float GetCurrentProgressBarValue(ProgressiveState state)
        {
            // The cast makes this float division, and the value is not capped. Progress 12 of 10
            // gives 1.2, and 5 of 10 gives 0.5.
            return (float) state.currentProgress / state.progressiveSize;
        }
    }
}
