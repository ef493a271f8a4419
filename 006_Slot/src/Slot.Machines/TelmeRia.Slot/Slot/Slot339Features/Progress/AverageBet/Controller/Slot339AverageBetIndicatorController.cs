/*
 * Pushes the current average bet into the progress panel's indicator text, reading it from the
 * average-bet data provider and handing it to the shared progress bar controller.
 */
using System;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;

namespace TelmeRia.Slot.Slot.Slot339.Progress.AverageBet.Controller
{
    public class Slot339AverageBetIndicatorController : ISlot339AverageBetIndicatorController
    {
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly IAverageBetDataProvider _averageBetDataProvider;

        public Slot339AverageBetIndicatorController(
            Slot339ProgressBarController progressBarController,
            IAverageBetDataProvider averageBetDataProvider)
        {
            _progressBarController = progressBarController;
            _averageBetDataProvider = averageBetDataProvider;
        }

        public void UpdateAverageBet()
        {
            var averageBet = _averageBetDataProvider.GetAverageBet();
            // The value is floored before the cast, so an average of 12.7 is displayed as 12.
            _progressBarController.SetAverageBet((long)Math.Floor(averageBet));
        }
    }
}
