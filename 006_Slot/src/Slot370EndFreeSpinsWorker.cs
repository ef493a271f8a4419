/*
 * Ends free spins in three steps. It first returns the slot and background nodes to their
 * base-game states, then waits on the frame-pulse timer. Finally, one series action resets the
 * wheel animation and flags the start-game model that free spins inside the bonus game have
 * finished. The flag is set only after the reset step has run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Wheel;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370EndFreeSpinsWorker : IWorker
    {
        private readonly IFramePulse _framePulse;

        private readonly ISlot370WheelAnimProvider _wheelAnimProvider;
        private readonly IResponseProvider<Slot370MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        
        /// <summary>
        /// Unlike the background workers, this id is searched for on every run and the node is not
        /// cached.
        /// </summary>
        private readonly string _slotNodeId = "slot_0";

        public Slot370EndFreeSpinsWorker(IFramePulse framePulse, ISlot370WheelAnimProvider wheelAnimProvider, IResponseProvider<Slot370MaasStartGameModel> startResponseProvider, ISlotSceneProvider slotScene)
        {
            _framePulse = framePulse;
            _wheelAnimProvider = wheelAnimProvider;
            _startGameResponseProvider = startResponseProvider;
            _slotSceneProvider = slotScene;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var slotNode = _slotSceneProvider.SlotScene.BfSearch<Monosyne.Scene.V3.ControlNode>(_slotNodeId);
            var backgroundNode = _slotSceneProvider.SlotScene.BfSearch<Monosyne.Scene.V3.ControlNode>("bg");
            
            slotNode.PostStateMachineEvent("bg");
            backgroundNode.PostStateMachineEvent("default");

            // Pause of 500 on the frame-pulse game timer between the state-machine events and the
            // wheel reset. The token can end the wait early.
            await GameTimer.Wait(500, _framePulse, token);

            var action = new SeriesAction(
                new FuncIntervalAction(
                    () =>
                    {
                        // Runs as the first step of the series, so the wheel is reset on the frame
                        // pulse before the flag below is set.
                        _wheelAnimProvider.Reset(false);
                    }),
                new FuncIntervalAction(() =>
                {
                    // The flag is written only when a start-game provider was injected.
                    if (_startGameResponseProvider != null)
                    {
                        _startGameResponseProvider.Current.IsFreeSpinsFinishedInBonusGame = true;
                    }
                }));

            await _framePulse.StartActionAsync(action, token).WithCancellation(token);
        }
    }
}
