/*
 * Plays slot 369's windmill trigger in free spins. All windmill controls and their frames are
 * first placed in parallel. Then each windmill in turn wins, waits one step, moves to a target
 * chosen by its row, updates its frames one by one 100 ms apart, and is removed from the holder. A
 * position is a string of underscore-separated parts whose second and third parts become the X and
 * Y of a vector.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Processor;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Icon;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Ui;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Maths;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Monosyne.Ext.ActionExtensions;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WindMill.Controller
{
    public class Slot369WindMillController : ISlot369WindMillController
    {
        readonly IReelEngine _reelEngine;
        readonly Slot369WindMillIconProcessor _controlProcessor;
        readonly Slot369FrameItemProcessor _frameProcessor;
        readonly Slot369WindMillHolder _windMillHolder;
        readonly Slot369WindMillTriggerStateProvider _dataProvider;
        readonly Slot369WindMillMoveTargetProvider _iconProcessor;
        readonly IFramePulse _pulse;
        readonly Slot369HideIconsController _hideIconsController;
        readonly Slot369CharcaterController _charcaterController;

        public Slot369WindMillController(IReelEngine reelEngine,
                                         Slot369WindMillIconProcessor controlProcessor,
                                         Slot369FrameItemProcessor frameProcessor,
                                         Slot369WindMillHolder windMillHolder,
                                         Slot369WindMillTriggerStateProvider dataProvider,
                                         Slot369WindMillMoveTargetProvider iconProcessor,
                                         IFramePulse pulse,
                                         Slot369HideIconsController hideIconsController,
                                         Slot369CharcaterController charcaterController)
        {
            _reelEngine = reelEngine;
            _controlProcessor = controlProcessor;
            _frameProcessor = frameProcessor;
            _windMillHolder = windMillHolder;
            _dataProvider = dataProvider;
            _iconProcessor = iconProcessor;
            _pulse = pulse;
            _hideIconsController = hideIconsController;
            _charcaterController = charcaterController;
        }
        public async Task ShowTriggerStateAsync(CancellationToken token)
        {
            // Icons maps each windmill position to the frame items that windmill updates.
            var data = _dataProvider.GetTriggerState();

            // Collects one task per windmill and one per frame point and awaits them together, so
            // every control exists before any animation starts.
            var setControls = new List<Task>();
            foreach(var icon in data.Icons)
            {
                var position = icon.Key;
                setControls.Add(ShowWindMillControlsAsync(position,token));
                foreach(var item in icon.Value)
                {
                    setControls.Add(_frameProcessor.GetOrPlaceControlAsync(item.Point,token));
                }
            }

            await Task.WhenAll(setControls);

            // Windmills are played one after another, in the dictionary's enumeration order.
            foreach(var icon in data.Icons)
            {
                var position = icon.Key;
                var dataSet = icon.Value;
                // Gets the control for this position, which the first pass has already placed.
                var control = await _controlProcessor.GetOrPlaceControlsAsync(position, token);

                var point = ConvertToVector(position);

                // The move takes 700 ms for each position between X and 5. For example, a windmill
                // at X = 2 moves 3 positions in 2100 ms, and at X = 5 both distance and duration
                // are 0.
                float moveDistance = 5 - point.X;
                int moveEachPositionDuration = 700;
                float moveDuration = moveDistance * moveEachPositionDuration;

                control.Win();
                // The move target is chosen by the row, Y.
                var moveTarget = _iconProcessor.GetMoveTarget((int)point.Y);

                _charcaterController.AnticipateFreeSpins();

                // Waits one step's 700 ms and then runs and awaits the move action; Unwrap makes
                // this await cover the move as well as the wait.
                await GameTimer.Wait(moveEachPositionDuration, _pulse, token).ContinueWith(async t =>  
                {
                    var moveAction = control.GetMoveAction(moveTarget, (int)moveDuration);
                    await _pulse.StartActionAsync(moveAction, token).WithCancellation(token);
                }).Unwrap();

                // Frames update in the data's order, each one awaited and followed by a 100 ms
                // pause.
                foreach (var item in dataSet)
                {
                    var Frame = await _frameProcessor.GetOrPlaceControlAsync(item.Point, token);
                    await Frame.UpdateStateAsync(item, token);
                    await GameTimer.Wait(100, _pulse, token);
                }

                // The windmill is removed from the holder only after all its frames are updated,
                // and the icons are reset but stay hidden after each windmill.
                _windMillHolder.Remove(position);

                _hideIconsController.ResetAndStayHiden();
            }
        }

        Task MoveTask(AbstractNode moveTarget, float moveDuration, Slot369WindMillControl control, CancellationToken token)
        {
            var moveAction = control.GetMoveAction(moveTarget, (int)moveDuration);
            return _pulse.StartActionAsync(moveAction, token).WithCancellation(token);
        }

        /// <summary>
        /// The control's show is awaited before the windmill icons at that position are hidden.
        /// </summary>
        async Task ShowWindMillControlsAsync(string position,CancellationToken token)
        {
            var control = await _controlProcessor.GetOrPlaceControlsAsync(position, token);
            await control.Show(token);
            _hideIconsController.HideWindMillIcons(position);
        }

        /// <summary>
        /// Splits the string on '_' into at most three parts, ignores the first and parses the next
        /// two as integers; for example, "x_2_1" gives (2, 1). A position with fewer than three
        /// parts, or with parts that are not numbers, throws.
        /// </summary>
        private Vector2D ConvertToVector(string point)
        {
            var parts = point.Split(new[] { '_' }, 3);
            var i = int.Parse(parts[1]);
            var j = int.Parse(parts[2]);
            return new Vector2D(i, j);
        }
    }
}
