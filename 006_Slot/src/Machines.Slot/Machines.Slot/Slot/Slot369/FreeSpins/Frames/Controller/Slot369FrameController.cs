/*
 * Applies frame state changes from Slot369FrameStateProvider to frame controls that
 * Slot369FrameItemProcessor places on reel positions. Changes are split by StartPoint.
 * UpdateStateAsync handles those without one: it places the controls one by one and then runs
 * their updates together. RelativeUpdateStateAsync handles those with one: it flies an upgrade
 * from the start position to each control and updates it, strictly in sequence. RecoverStateAsync
 * ignores StartPoint and sets each recovered change's target state directly, without animation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Processor;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Upgrade;
using Monosyne;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Controller
{
    public class Slot369FrameController : ISlot369FrameController
    {
        private readonly IReelEngine _reelEngine;
        private readonly Slot369FrameItemProcessor _frameProcessor;
        private readonly Slot369FrameStateProvider _dataProvider;
        private readonly Slot369RelativeUpgradeController _upgradeController;

        public Slot369FrameController(
            IReelEngine reelEngine,
            Slot369FrameItemProcessor frameProcessor,
            Slot369FrameStateProvider dataProvider,
            Slot369RelativeUpgradeController upgradeController)
        {
            _reelEngine = reelEngine;
            _frameProcessor = frameProcessor;
            _dataProvider = dataProvider;
            _upgradeController = upgradeController;
        }

        public async Task UpdateStateAsync(CancellationToken token)
        {
            Slot369FrameStateDto state = _dataProvider.GetCurrentState();

            List<Task> upgradeTasks = new List<Task>();
            foreach (Slot369FrameStateChangeDto change in state.Changes)
            {
                if (change.StartPoint == null)
                {
                    Ui.Slot369FrameControl control = await _frameProcessor.GetOrPlaceControlAsync(change.Point, token);
                    // The update is started but not awaited here, so these frames animate
                    // concurrently once they are placed.
                    upgradeTasks.Add(control.UpdateStateAsync(change, token));
                }
            }

            // Waits for every update started above. With no matching changes the list is empty,
            // and this completes at once.
            await TaskHelpers.WithCancellation(Task.WhenAll(upgradeTasks), token);
        }

        public async Task RelativeUpdateStateAsync(CancellationToken token)
        {
            Slot369FrameStateDto state = _dataProvider.GetCurrentState();

            foreach (Slot369FrameStateChangeDto change in state.Changes)
            {
                if (change.StartPoint != null)
                {
                    Vector2D startPoint = ConvertToVector(change.StartPoint);
                    Ui.Slot369FrameControl control = await _frameProcessor.GetOrPlaceControlAsync(change.Point, token);
                    // The fly must finish before the control's state changes, and each change
                    // waits for the previous one to finish.
                    await _upgradeController.FlyUpgradeAsync(startPoint, control, token);
                    await control.UpdateStateAsync(change, token);
                }
            }
        }

        public async Task RecoverStateAsync(CancellationToken token)
        {
            Slot369FrameStateDto state = _dataProvider.GetRecoveredState();

            foreach (Slot369FrameStateChangeDto change in state.Changes)
            {
                Ui.Slot369FrameControl control = await _frameProcessor.GetOrPlaceControlAsync(change.Point, token);
                control.SetState(change.To);
            }
        }

        private Vector2D ConvertToVector(string point)
        {
            Vector2D symbolSize = _reelEngine.ReelConfig.SymbolSize;

            // Only the second and third '_'-separated parts are used, as x and y indices scaled by
            // symbol size. With a symbol size of 100 by 80, "a_2_1" gives (200, 80). Fewer than
            // three parts, or an index that is not an integer, throws.
            string[] strPositions = point.Split(new char[] { '_' }, 3);

            float x = symbolSize.X * int.Parse(strPositions[1]);
            float y = symbolSize.Y * int.Parse(strPositions[2]);

            return new Vector2D(x, y);
        }
    }
}
