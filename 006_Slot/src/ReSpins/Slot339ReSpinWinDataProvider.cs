/*
 * Reads two win amounts from the response's count features by position: the first entry and the
 * second.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339ReSpinWinDataProvider
    {
        public long GetSilverBagWin(SpinResponse response)
        {
            return response.GetCountFeatures()[0].count;
        }

        public long GetNextGoldBagWin(SpinResponse response)
        {
            return response.GetCountFeatures()[1].count;
        }
    }
}
