/*
 * Plays the level-one reward step for the win frames and adds the summed reward to the footer win
 * amount. For each reward it fetches or creates the frame control at the reward's position, shows
 * the amount, and moves the frame into the animated holder. All frame win animations then run at
 * the same time, together with the coin sound and the character win when there is at least one
 * reward. Only after every animation has finished are the frames moved back to the static holder
 * and the total handed to the footer calculator.
 */
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Ui;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.WinFrames.Handler.Level
{
    public class Slot369FrameFirstLevelHandler : ISlot369FrameLevelHandler
    {
        private Slot369WinFrameControlProcessor _frameControlProcessor;
        private IFooterWinAmountCalculatorController _winAmountCalculatorController;
        private Slot369WinFramesSoundPlayer _soundPlayer;
        private Slot369CharcaterController _characterController;

        public Slot369FrameFirstLevelHandler(
            Slot369WinFrameControlProcessor frameControlProcessor, 
            IFooterWinAmountCalculatorController winAmountCalculatorController, 
            Slot369WinFramesSoundPlayer soundPlayer,
            Slot369CharcaterController characterController)
        {
            _frameControlProcessor = frameControlProcessor;
            _winAmountCalculatorController = winAmountCalculatorController;
            _soundPlayer = soundPlayer;
            _characterController = characterController;
        }

        public int Level()
        {
            return 1;
        }

        public async Task HandleAsync(List<Slot369FrameWinRewardDto> rewards, CancellationToken token)
        {
            // Collects every animation task so that all frames and the character animate together
            // instead of one after another.
            var winFirstPromises = new List<Task>();
            long winAmount = 0;

            foreach (var reward in rewards)
            {
                // The control is in the static holder after this call, whether it was found or
                // created, so the move to the animated holder two lines below can find it.
                var control = await _frameControlProcessor.GetOrPlaceWinControlAsync(reward.position, reward.level, token);
                control.SetWinAmount(reward.winAmount);
                winAmount += reward.winAmount;
                _frameControlProcessor.ReplaceWinFrameToAnim(reward.position);
                winFirstPromises.Add(control.WinAsync(reward.type, token));
            }

            // With an empty list there is no sound and no character animation, WhenAll on an empty
            // list finishes at once, and 0 is still passed to the footer.
            if(rewards.Count > 0)
            {
                _soundPlayer.PlayWinCoinSound(Level());
                winFirstPromises.Add(_characterController.WinAsync(token));
            }

            await Task.WhenAll(winFirstPromises).WithCancellation(token);

            // Frames go back to the static holder only after all win animations above have
            // completed.
            foreach (var reward in rewards)
            {
                _frameControlProcessor.ReplaceWinFrameToStatic(reward.position);
            }

            // The sum over all rewards is added once, e.g. rewards of 200 and 300 add 500.
            await _winAmountCalculatorController.AddAmountAsync(winAmount, 1000, token);
        }
    }
}
