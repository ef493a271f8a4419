/*
 * Moves the wheel container on and off screen and plays the slice-win highlights by posting
 * state-machine events to nodes looked up by id in the slot scene on first use. The show state
 * depends on two things: whether this is a restore (jump down) or a fresh entry (animated move
 * down), and whether free spins are active (fs_) or not (bg_). Hiding picks the matching move-up
 * event, and the win highlights post "position_" plus the section id.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    public class Slot370WheelContainerControlWrapper
    {
        private readonly Lazy<ControlNode> _container;
        private readonly Lazy<ControlNode> _sliceWin;
        private readonly Lazy<ControlNode> _jackpotSliceWin;
        private readonly Slot370WheelConfig _wheelConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<object> _responseProvider;

        private readonly string _positionEventId = "position_";
        private readonly string _fsDown = "fs_down";
        private readonly string _bgDown = "bg_down";
        private readonly string _fsMoveDown = "fs_move_down";
        private readonly string _fsMoveUp = "fs_move_up";
        private readonly string _bgMoveDown = "bg_move_down";
        private readonly string _bgMoveUp = "bg_move_up";

        public Slot370WheelContainerControlWrapper(Slot370WheelConfig wheelConfig, ISlotStateProvider slotStateProvider, IFramePulse framePulse, IResponseProvider<SpinResponse> responseProvider, ISlotSceneProvider sceneProvider)
        {
            _wheelConfig = wheelConfig;
            _slotStateProvider = slotStateProvider;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _container = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("slot_0"));
            _sliceWin = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("slice_win"));
            _jackpotSliceWin = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("jp_slice_win"));
        }

        /// <summary>
        /// Posts "position_" plus the section id, e.g. section 3 gives "position_3", on the normal
        /// wheel's slice-win node.
        /// </summary>
        public Task WinAnimationAsync(int positionId, CancellationToken token)
        {
            return _sliceWin.Value.PostStateMachineEventAsync(_positionEventId + positionId, token);
        }

        /// <summary>
        /// Same as the normal win, but on the jackpot wheel's slice-win node.
        /// </summary>
        public Task JackpotWinAnimationAsync(int positionId, CancellationToken token)
        {
            return _jackpotSliceWin.Value.PostStateMachineEventAsync(_positionEventId + positionId, token);
        }

        public Task ShowAsync(ICondition isFs, bool isRestore, CancellationToken token)
        {
            var state = GetState(isFs, isRestore);
            // The event is posted from an instant action run through the frame pulse, so it fires
            // on the frame loop; the token is applied to the returned task as well.
            return _framePulse.StartActionAsync(new FuncIntervalAction(() => _container.Value.PostStateMachineEvent(state), true),
                                    token).WithCancellation(token);
        }

        /// <summary>
        /// Fresh entry: bg_move_down or fs_move_down. Restore: bg_down or fs_down. The free-spins
        /// choice follows the condition at the moment of the call.
        /// </summary>
        private string GetState(ICondition isFs, bool isRestore)
        {
            if (!isRestore)
            {
                if (!isFs.IsSatisfied())
                {
                    return _bgMoveDown;
                }
                return _fsMoveDown;
            }

            if (!isFs.IsSatisfied())
            {
                return _bgDown;
            }

            return _fsDown;
        }

        public Task HideAsync(ICondition isFs, CancellationToken token)
        {
            // Reads the free-spins condition at hide time, so it should match the state used when
            // showing.
            return _container.Value.PostStateMachineEventAsync(isFs.IsSatisfied() ? _fsMoveUp : _bgMoveUp, token);
        }
    }
}
