/*
 * Shows how many spins remain out of MaxProgressValue. The counter reads MaxProgressValue minus
 * Progress, and the label switches between plural and singular forms. Setting Progress saves the
 * old value and starts UpdateProgress, which waits one frame before touching the scene nodes. When
 * the control is enabled, an "anim" event plays if progress drops to zero or goes up. SetEnabled
 * switches the container between "static" and "dimmed". This control does no progress bar
 * resizing.
 */
namespace TelmeRia.Slot.Slot.Slot362.Progress
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Slot.Slot.Slot261.SpinProgress.UI;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Threading;

    public class Slot362SpinProgressUiControl : ISlot261SpinProgressUiControl
    {
        private const string ProgressCounterTextNodeId = "progress_counter_txt";
        private const string SpinStateNodeId = "spin_state";
        private const string SpinsStateId = "spins";
        private const string SpinStateId = "spin";
        /// <summary>
        /// Progress 3 shows 7 remaining; progress 9 shows 1.
        /// </summary>
        private const int MaxProgressValue = 10;
        
        private readonly ControlNode _container;
        private readonly ControlNode _spinState;
        private readonly BitmapTextNode _counter;

        private int _lastProgress;
        private int _progress;
        private bool _isEnabled;
        
        public int Progress
        {
            get => _progress;
            set
            {
                // The previous value is kept so UpdateProgress can tell a rise from a drop or a
                // repeat.
                _lastProgress = _progress;
                _progress = value;
                UpdateProgress();
            }
        }

        public Slot362SpinProgressUiControl(ControlNode container)
        {
            _container = container;
            _counter = _container.FindById<BitmapTextNode>(ProgressCounterTextNodeId);
            _spinState = _container.FindById<ControlNode>(SpinStateNodeId);
        }

        private async void UpdateProgress()
        {
            try
            {
                // Waits for the next frame action pass before changing nodes; if that wait is
                // cancelled, the update is skipped silently.
                await _container.Game.NextFrameActionPass;
                _counter.TextRenderer.Text = (MaxProgressValue - _progress).ToCommaSeparatedString();
                
                if (_isEnabled)
                {
                    // With _lastProgress 4, a new value of 5 plays "anim", a new value of 0 plays
                    // it, and a repeated 4 does not. While disabled, no "anim" event is posted.
                    if (_progress == 0 || _progress > _lastProgress)
                    {
                        _container.PostStateMachineEvent("anim");
                    }
                }
                
                // More than one remaining uses "spins", otherwise "spin": progress 8 leaves 2
                // ("spins"), and progress 9 or 10 uses "spin".
                var id = MaxProgressValue - _progress > 1 ? SpinsStateId : SpinStateId;
                _spinState.PostStateMachineEvent(id);
            }
            catch (OperationCanceledException)
            {
                //fail silently
            }
        }

        /// <summary>
        /// The flag also decides whether later progress changes post the "anim" event.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            _isEnabled = isEnabled;
            _container.PostStateMachineEvent(isEnabled ? "static" : "dimmed");
        }

        public Task ChangeProgressBarSize(int size, CancellationToken token)
        {
            //no resizing in this slot
            return Task.CompletedTask;
        }

        public void ResetProgressSize()
        {
            //no resizing in this slot
        }
    }
}
