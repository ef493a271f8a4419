/*
 * Drives the wheel scene's animations by posting state-machine events to nodes looked up by id in
 * the slot scene on first use. Stage events are "stage_" plus a number. Reset and FreeSpins jump
 * the progress bar and the dog to the first or last stage and play the transition explosion. The
 * jackpot button is armed by SwitchToJackpotWheel, and ClickAction completes the task handed out
 * by JackpotButtonClickTaskAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Slot.Scene;
using Slots.Common;
using Slots.Common.Helpers;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public class Slot370WheelAnimProvider : ISlot370WheelAnimProvider
    {
        /// <summary>
        /// Replaced after each click, so each jackpot round waits on a new task.
        /// </summary>
        private TaskCompletionSource _tcs;

        private readonly Lazy<ControlNode> _dogNode;
        private readonly Lazy<ControlNode> _wheelProgressNode;
        private readonly Lazy<ControlNode> _wheel;
        private readonly Lazy<ButtonNode> _wheelSpinButton;
        private readonly Lazy<ControlNode> _pushButtonContainer;
        private readonly Lazy<ControlNode> _transitionExplosion;

        /// <summary>
        /// Stage events are this prefix plus a number, e.g. state 3 gives "stage_3".
        /// </summary>
        private readonly string _stageAnimState = "stage_";
        private readonly string _wheelFirstStage = "0";
        private readonly string _wheelLastStage = "4";

        public Slot370WheelAnimProvider(ISlotSceneProvider sceneProvider)
        {
            _dogNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("dog"));
            _wheelProgressNode = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("wheel_stages"));
            _wheel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("wheel"));
            _wheelSpinButton = new Lazy<ButtonNode>(() => sceneProvider.SlotScene.FindById<ButtonNode>("wheel_button"));
            _pushButtonContainer = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("push_button"));
            _transitionExplosion = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("transition"));
            _tcs = new TaskCompletionSource();
        }

        /// <summary>
        /// Both parts run as instant actions. The explosion is skipped when isStartGame is true,
        /// which the restore path uses.
        /// </summary>
        public AbstractIntervalAction UpdateDogState(int state, bool isStartGame)
        {
            var animState = _stageAnimState + state;
            return new ParallelInterval(new FuncIntervalAction(() => _dogNode.Value.PostStateMachineEvent(animState), true),
                                        new FuncIntervalAction(() =>
                                        {
                                            if (!isStartGame)
                                            {
                                                PlayDogExplosion();
                                            }
                                        }, true));
        }

        public AbstractIntervalAction UpdateWheelState(int state)
        {
            var animState = _stageAnimState + state;
            return new FuncIntervalAction(() => _wheelProgressNode.Value.PostStateMachineEvent(animState), true);
        }

        public AbstractIntervalAction WildsAnimation()
        {
            return new FuncIntervalAction(() => _dogNode.Value.PostStateMachineEvent("wilds"), true);
        }

        /// <summary>
        /// isFs true jumps to the last stage via FreeSpins; false jumps to stage 0. Both play the
        /// explosion.
        /// </summary>
        public void Reset(bool isFs)
        {
            if (!isFs)
            {
                _wheelProgressNode.Value.PostStateMachineEvent(_stageAnimState + _wheelFirstStage);
                _dogNode.Value.PostStateMachineEvent(_stageAnimState + _wheelFirstStage);
                PlayDogExplosion();
                return;
            }
            FreeSpins();
        }

        public void FreeSpins()
        {
            _wheelProgressNode.Value.PostStateMachineEvent(_stageAnimState + _wheelLastStage);
            _dogNode.Value.PostStateMachineEvent(_stageAnimState + _wheelLastStage);
            PlayDogExplosion();
        }

        /// <summary>
        /// A restore jumps the wheel to the "jackpot" state and drives the push button through
        /// "transition" to "idle". A fresh entry plays the animated transition.
        /// </summary>
        public virtual void SwitchToJackpotWheel(bool isRestore)
        {
            var transition = isRestore ? "jackpot" : "transition_to_jackpot";
            _wheel.Value.PostStateMachineEvent(transition);
            _pushButtonContainer.Value.PostStateMachineEvent("transition");
            if (isRestore)
            {
                _pushButtonContainer.Value.PostStateMachineEvent("idle");
            }
            _wheelSpinButton.Value.Clicked += ClickAction;
            _wheelSpinButton.Value.AcceptTouch = true;
        }

        /// <summary>
        /// Returns the task pending at the time of the call; the token only stops the wait, the
        /// source stays uncompleted.
        /// </summary>
        public Task JackpotButtonClickTaskAsync(CancellationToken token)
        {
            return _tcs.Task.WithCancellation(token);
        }

        /// <summary>
        /// Disables and unsubscribes the button first, so at most one click counts per
        /// SwitchToJackpotWheel.
        /// </summary>
        protected void ClickAction()
        {
            _wheelSpinButton.Value.AcceptTouch = false;
            _wheelSpinButton.Value.Clicked -= ClickAction;
            // Guards against completing the same source twice.
            if (!_tcs.Task.IsCompleted)
            {
                _tcs.SetResult();
                _tcs = new TaskCompletionSource();
            }
        }

        public void SwitchToDefaultWheel(bool isRestore)
        {
            // The event names are sent exactly as written; a restore jumps straight to "default".
            var transition = isRestore ? "default" : "transititon_to_default";
            _wheel.Value.PostStateMachineEvent(transition);
        }

        public AbstractIntervalAction Spin()
        {
            return new FuncIntervalAction(() => _dogNode.Value.PostStateMachineEvent("spin"), true);
        }

        private void PlayDogExplosion()
        {
            _transitionExplosion.Value.PostStateMachineEvent("play");
        }
    }
}
