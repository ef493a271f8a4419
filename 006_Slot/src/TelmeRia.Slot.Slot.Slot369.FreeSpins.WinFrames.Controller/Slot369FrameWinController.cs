/*
 * Plays the win of slot 369's free-spins frames. Every rewarded position first gets its win frame
 * revealed, all together. The rewards are then handed to the level handlers, one level at a time.
 * The win state comes from the state provider, and when it is null nothing happens. A reveal hides
 * the icon at the position, gets or places a win frame, animates it and leaves it static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Handler.Level;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Controller
{
    public class Slot369FrameWinController: ISlot369FrameWinController
    {
        private Slot369FrameWinStateProvider _dataProvider;
        private Slot369WinFrameControlProcessor _winFrameProcessor;
        private Slot369FrameHolder _frameHolder;
        private IEnumerable<ISlot369FrameLevelHandler> _handlers;
        private Slot369HideIconsController _hideIconsController;
        private Slot369WinFramesSoundPlayer _soundPlayer;

        public Slot369FrameWinController(
            Slot369FrameWinStateProvider dataProvider,
            Slot369WinFrameControlProcessor winFrameProcessor,
            Slot369FrameHolder frameHolder,
            IEnumerable<ISlot369FrameLevelHandler> handlers,
            Slot369HideIconsController hideIconsController,
            Slot369WinFramesSoundPlayer soundPlayer
        ) {
            _dataProvider = dataProvider;
            _winFrameProcessor = winFrameProcessor;
            _frameHolder = frameHolder;
            _handlers = handlers;
            _hideIconsController = hideIconsController;
            _soundPlayer = soundPlayer;
        }

        public async System.Threading.Tasks.Task WinStateAsync(CancellationToken token) {
            // A null win state means there is nothing to show, so the method returns before it
            // touches any frame.
            Slot369FrameWinStateDto winState = _dataProvider.GetWinState();
            if (winState == null) {
                return;
            }

            // All frames are revealed before any level handler runs.
            await ReplaceFramesAsync(winState, token);
            // Levels 1, 2 and 3 run in that order, each awaited before the next; _handlers must
            // hold a handler for each of these levels.
            for (int level = 1; level <= 3; level++) {
                var handler = GetHandler(level);
                // Rewards are keyed by position. This keeps the values whose level equals the
                // handler's; for example, rewards at levels 1, 3 and 1 give the level-1 handler
                // two items. A level with no rewards still has its handler called, with an empty
                // list.
                var rewardsForLevel = winState.rewards
                    .Where(r => r.Value.level == handler.Level())
                    .Select((r) => r.Value)
                    .ToList();
                
                await handler.HandleAsync(rewardsForLevel, token);
            }
        }

        private ISlot369FrameLevelHandler GetHandler(int level) {
            return _handlers.FirstOrDefault((handler) => handler.Level() == level);
        }

        /// <summary>
        /// The frame holder is cleaned before new frames are placed. The reveal sound plays once,
        /// after all frame tasks have been started but before they finish.
        /// </summary>
        private Task ReplaceFramesAsync(Slot369FrameWinStateDto winState, CancellationToken token) {
            _frameHolder.Clean();
            var replacePromises = new List<Task>();
            foreach (var reward in winState.rewards) {
                _hideIconsController.HideIconOnPosition(reward.Key);
                replacePromises.Add(ReplaceFrameAsync(reward.Key, reward.Value, token));
            }
            _soundPlayer.PlayRewealSound();

            return Task.WhenAll(replacePromises).WithCancellation(token);
        }
        
        /// <summary>
        /// For each position the control is fetched or placed for the reward's level. The frame is
        /// switched to its animated form for the first animation and set to static only after that
        /// animation completes.
        /// </summary>
        private async Task ReplaceFrameAsync(string position, Slot369FrameWinRewardDto reward, CancellationToken token) {
            Slot369WinFrameControl control = await _winFrameProcessor.GetOrPlaceWinControlAsync(position, reward.level, token);
            _winFrameProcessor.ReplaceWinFrameToAnim(position);
            await control.AnimFirstAsync(token);
            _winFrameProcessor.ReplaceWinFrameToStatic(position);
        }
    }
}
