/*
 * Sets the footer's total bet during free-spin modes from the average bet list that the server
 * sends, and can also put back the bet manager's value. A mode id is looked for first in the super
 * free spins list and then in the regular free spins list. Its position in the list that matches
 * picks the entry in the current response's average bet list, and that entry is multiplied by the
 * response's line count. An id found in neither list leaves the footer unchanged. ResetTotalBet
 * writes the bet manager's total feature value back instead.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot270.Configs;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Slot.Slot.Slot270
{
    public class Slot270AverageBetCorrector : IAverageBetCorrector
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _footer;
        
        private readonly Slot270FreeSpinsModeIdConfig _freeSpinsModeIdConfig;
        private readonly IBetManagerProvider _betManager;

        public void ResetTotalBet()
        {
            _footer.SetTotalBet(_betManager.BetManager.TotalFeatureValue);
        }

        private static Logger Log = LogManager.Default.GetLogger("Slot270AverageBetCorrector", null);

        public Slot270AverageBetCorrector(IResponseProvider<SpinResponse> responseProvider, ISpinStopFooter footer,
            Slot270FreeSpinsModeIdConfig freeSpinsModeIdConfig, IBetManagerProvider betManager)
        {
            _responseProvider = responseProvider;
            _footer = footer;
            _freeSpinsModeIdConfig = freeSpinsModeIdConfig;
            _betManager = betManager;
        }

        public void ManuallySetAverageBetId(int modeId)
        {
            SetAverageBet(modeId);
        }

        /// <summary>
        /// Reads the mode id from the current spin response, so the result follows whichever
        /// response the provider holds at call time.
        /// </summary>
        public void SetAverageBetFromCurrentModeId()
        {
            var modeId = _responseProvider.Current.freeSpinModeId;
            SetAverageBet(modeId);
        }

        /// <summary>
        /// The super list is checked first, so an id that is in both lists resolves to its super
        /// list position. What is passed on is the position, not the id: with a super list of [5,
        /// 6], id 6 passes 1.
        /// </summary>
        private void SetAverageBet(int modeId)
        {
            if (_freeSpinsModeIdConfig.BookSuperFreeSpinsModeIdsList.Contains(modeId))
            {
                var modeIndex = _freeSpinsModeIdConfig.BookSuperFreeSpinsModeIdsList.FirstIndexOf(i => i == modeId);
                SetAverageBetIntoFooter(modeIndex);
                return;
            }

            if (_freeSpinsModeIdConfig.BookFreeSpinsModeIdsList.Contains(modeId))
            {
                var modeIndex = _freeSpinsModeIdConfig.BookFreeSpinsModeIdsList.FirstIndexOf(i => i == modeId);
                SetAverageBetIntoFooter(modeIndex);
            }
        }

        /// <summary>
        /// betId indexes the average bet list. With AverageBet 2.5 and 20 lines the footer gets 50;
        /// the cast to long drops any fraction. An empty list logs an error and leaves the footer
        /// as it was.
        /// </summary>
        private void SetAverageBetIntoFooter(int betId)
        {
            var averageBetList = _responseProvider.Current.GetAverageBetFeature();
            if (averageBetList.Count == 0)
            {
                Log.Error("Server hasn't provided averageBetList");
                return;
            }
            var linesCount = _responseProvider.Current.LinesCount;
            var newBet = averageBetList[betId].AverageBet * linesCount;
            _footer.SetTotalBet((long)newBet);
        }
    }
}
