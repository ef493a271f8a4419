/*
 * Places and animates a red cross marker: SetPosition centres the cross on a given point using the
 * control's bounding size, and SetIntroStateAsync plays the showCross state as an awaitable step.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    // INFO! Comments are only for auto-code-generator purpose.
    [NotUniquePerMoment(2)]
    [SceneResource("SpotTheDiff/MainPage/redCross.object")]
    public partial class SpotTheDiffRedCrossUiControl
    {
        /// <summary>
        /// Event names for the cross's state machine.
        /// </summary>
        public static class States
        {
            public const string DefaultCross = "defaultCross";
            public const string ShowCross = "showCross";
        }
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffRedCrossUiControl
    {
        protected ControlNode _redCross;
    }

    // INFO! Comments are only for auto-code-generator purpose.
    partial class SpotTheDiffRedCrossUiControl : UiControl
    {
        public SpotTheDiffRedCrossUiControl([NotNull] AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Awaitable form of RedCross_ShowCross, cancellable through token.
        /// </summary>
        public Task SetIntroStateAsync(CancellationToken token)
        {
            return _redCross.PostStateMachineEventAsync("showCross", token);
        }

        /// <summary>
        /// x and y are the desired centre, so half the bounding size is subtracted. For a 40 by 30
        /// rect at (100, 100), the node goes to (80, 85).
        /// </summary>
        public void SetPosition(int x, int y)
        {
            _redCross.TransformModel.PositionX = x - BoundingRect.Width / 2;
            _redCross.TransformModel.PositionY = y - BoundingRect.Height / 2;
        }

        public void RedCross_DefaultCross()
        {
            _redCross.StateMachine.SendEvent("defaultCross");
        }
        public void RedCross_ShowCross()
        {
            _redCross.StateMachine.SendEvent("showCross");
        }

        protected override void InitializeComponents()
        {
            _redCross = _sceneObject.FindById<ControlNode>("redCross");

            base.InitializeComponents();
        }
    }
}
