/*
 * Builds the end-of-respins popup data from the shared respin win provider: the shown amount is
 * the respin win plus the jackpot win, paired with the total respin count.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;

namespace TelmeRia.Slot.Slot.Slot287.ReSpins {
    internal class Slot287EndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider {
        private readonly Slot287RespinWinDataProvider _dataProvider;

        public Slot287EndReSpinsPopupDataProvider(Slot287RespinWinDataProvider dataProvider) {
            _dataProvider = dataProvider;
        }

        public EndReSpinPopupDto GetPopupData() {
            // Adding the jackpot win makes the popup total match the win that the finish workers
            // publish.
            return new EndReSpinPopupDto(_dataProvider.GetRespinWin() + _dataProvider.GetJackpotWin(),
                _dataProvider.GetTotalReSpinCount());
        }
    }
}
