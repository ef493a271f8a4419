/*
 * Plays the progression map popup. SetProgress must be called after components are initialized: it
 * clamps the point index, marks every earlier point as shown and the rest as dimmed, and starts
 * the animation without awaiting it. After a start delay the current point plays its win state and
 * then stays shown. A positive win then opens a coins panel whose collect button closes the popup
 * after a further delay; with no win the popup closes straight away.
 */
using System.Collections.Generic;
using ZALVETIA.Common.UI.UserInterface.Popups;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Machines;
using Slots.Common.Scene.Resources.Slot;
using Task = System.Threading.Tasks.Task;

namespace TelmeRia.Slot.Slot.Slot135.ProgressBonus
{
    /// <summary>
    /// The popup's scene is loaded from this resource path.
    /// </summary>
    [SlotResource("slot/popups/progressive_map/scene.object")]
    [UsedImplicitly]
    public class Slot135ProgressionGameMapPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Points are found by this name pattern, and their list order is the order of the map.
        /// </summary>
        private const string PointsPattern = "item_{0}";
        private const int StartDuration = 1000;
        private const int EndDuration = 500;
        private const int CloseDuration = 6000;

        private List<ControlNode> _points;
        private ControlNode _winCoinsPopup;
        private TextRendererNode _winAmountTextNode;
        private ButtonNode _collectCoinsButton;
        private ButtonNode _closeButton;

        /// <summary>
        /// Index of the point animated by this showing; always within the range of _points after
        /// SetProgress.
        /// </summary>
        private int _currentPoint;
        private long _winAmount;

        public Slot135ProgressionGameMapPopup(ContainerNode node) : base(node)
        {
        }
        
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _closeButton = _sceneObject.BfSearch<ButtonNode>("close");
            _winCoinsPopup = _sceneObject.BfSearch<ControlNode>("win_pay");
            _winAmountTextNode = _winCoinsPopup.BfSearch<TextRendererNode>("pay_text");
            _collectCoinsButton = _winCoinsPopup.BfSearch<ButtonNode>("collect_button");
            _points = _sceneObject.FindAllByPattern<ControlNode>(PointsPattern);
        }

        public void SetProgress(int currentPoint, long winAmount)
        {
            // Example with five points: 7 becomes 4 and -1 becomes 0. An empty point list gives an
            // upper bound of -1, and the later indexing into _points then fails.
            _currentPoint = MathHelper.Clamp(currentPoint, 0, _points.Count - 1);
            _winAmount = winAmount;
            for (var i = 0; i < _points.Count; i++)
            {
                _points[i].PostStateMachineEvent(i < _currentPoint ? "show" : "dimmed");
            }
            
            // Fire-and-forget: SetProgress returns before the animation or close runs.
            ShowNextPointAsync();
        }

        private async void ShowNextPointAsync()
        {
            await IncrementProgressAsync();
            if (_winAmount > 0)
            {
                // A win of 0 or below skips the coins panel.
                ShowWinCoinsPopup();
            }
            else
            {
                Close();
            }
        }

        private async Task IncrementProgressAsync()
        {   
            // Waits StartDuration on the frame pulse, then awaits the point's win animation before
            // settling it into the shown state.
            await GameTimer.Wait(StartDuration, FramePulse);
            var point = _points[_currentPoint];
            await point.PostStateMachineEventAsync("win");
            point.PostStateMachineEvent("show");
            await GameTimer.Wait(EndDuration, FramePulse);
        }

        private void ShowWinCoinsPopup()
        {
            _winAmountTextNode.TextRenderer.Text = _winAmount.ToCommaSeparatedString();
            // The handler is added on each call and never removed.
            _collectCoinsButton.Clicked += OnCollectCoinsClicked;
            _winCoinsPopup.PostStateMachineEvent("show");
        }

        private void OnCollectCoinsClicked()
        {
            _winCoinsPopup.PostStateMachineEvent("default");
            // Only the close button's visual state is changed here; the popup itself closes after
            // CloseDuration.
            _closeButton.PostStateMachineEvent("up");
            WaitAndClose();
        }
        
        private async void WaitAndClose()
        {
            await GameTimer.Wait(CloseDuration, FramePulse);
            Close();
        }
    }
}
