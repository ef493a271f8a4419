/*
 * Swaps the spin-stop footer's total bet for an average bet and later puts the regular bet back.
 * Manual calls always write the average bet. Calls from the current mode write it only while the
 * condition registered as "IsSuperFreeSpinsMode" holds. ResetTotalBet restores the bet manager's
 * TotalFeatureValue.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292AverageBetCorrector : IAverageBetCorrector
    {
        private readonly ISpinStopFooter _footer;
        private readonly IBetManagerProvider _betManager;
        private readonly IAverageBetDataProvider _averageBetValueProvider;
        private readonly IConditionProvider _conditionProvider;

        public void ManuallySetAverageBetId ( int modeId )
        {
            SetAverageBetIntoFooter();
        }

        public void SetAverageBetFromCurrentModeId ()
        {
            CorrectAverageBet();
        }

        /// <summary>
        /// Looks the condition up by name on every read; the name matches the one
        /// Slot292ConditionRegistrar registers.
        /// </summary>
        private bool IsInSuperFreeSpinsMode => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();

        public Slot292AverageBetCorrector(ISpinStopFooter footer, IBetManagerProvider betManager,
            IAverageBetDataProvider averageBetValueProvider,
            IConditionProvider conditionProvider)
        {
            _footer = footer;
            _betManager = betManager;
            _averageBetValueProvider = averageBetValueProvider;
            _conditionProvider = conditionProvider;
        }

        private void CorrectAverageBet()
        {
            if (IsInSuperFreeSpinsMode)
            {
                SetAverageBetIntoFooter();
            }
        }

        private void SetAverageBetIntoFooter()
        {
            var averageBet = _averageBetValueProvider.GetAverageBet();
            // A zero average bet leaves whatever total bet the footer already shows.
            if (averageBet == 0) return;

            _footer.SetTotalBet((long) averageBet);
        }

        public void ResetTotalBet()
        {
            // Returns without effect when the footer is missing, disposed or has no SlotFooter.
            if (_footer == null || _footer.IsDisposed || _footer.SlotFooter == null) return;

            _footer.SetTotalBet(_betManager.BetManager.TotalFeatureValue);
        }
    }
}
