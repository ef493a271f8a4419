/*
 * Drives the bonus wheel node from the respin bonus reel state and refreshes the fake reels on
 * every update. The async path animates only forward steps and tracks the highest state played in
 * _lastState. The sync path jumps straight to a static wheel state without animating.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot320.Configs;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel
{
    public class Slot320BonusReelStateController
    {
        private readonly ISlot320RespinsConfig _reSpinsConfig;
        private readonly Lazy<AbstractNode> _wheelNodeLazy;
        private readonly IFakeReelsController _fakeReelsController;

        /// <summary>
        /// Highest state animated since the last reset to 0; repeated or lower states are not
        /// animated again.
        /// </summary>
        private int _lastState;

        public Slot320BonusReelStateController(ISlot320RespinsConfig reSpinsConfig, ISlotSceneProvider sceneProvider,
            IFakeReelsController fakeReelsController)
        {
            _reSpinsConfig = reSpinsConfig;
            _fakeReelsController = fakeReelsController;
            _wheelNodeLazy = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>(reSpinsConfig.RespinsWheelId));
        }

        public Task UpdateStateAsync(Slot320ReSpinState data, CancellationToken token)
        {
            if (data.BonusReelState == 0)
            {
                _lastState = 0;
            }
            
            _fakeReelsController.UpdateFakeReels();

            // E.g. with _lastState 1, state 2 plays the mapped animation and stores 2, while a
            // repeated 2 or a 1 returns a completed task.
            if (data.BonusReelState > 0 && data.BonusReelState > _lastState)
            {
                _lastState = data.BonusReelState;
                string state = _reSpinsConfig.StateToBonusWheelAnimStateMapping[data.BonusReelState];
                return _wheelNodeLazy.Value.PostStateMachineEventAsync(state, token).WithCancellation(token);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets _lastState unconditionally, so a later async update only animates states above this
        /// one.
        /// </summary>
        public void UpdateState(Slot320ReSpinState data)
        {
            _fakeReelsController.UpdateFakeReels();

            _lastState = data.BonusReelState;
            string state = _reSpinsConfig.StateToBonusWheelStaticStateMapping[data.BonusReelState];
            _wheelNodeLazy.Value.PostStateMachineEvent(state);
        }
    }
}
