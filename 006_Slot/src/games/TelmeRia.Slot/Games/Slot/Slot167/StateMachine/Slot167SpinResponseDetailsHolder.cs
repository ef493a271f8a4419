/*
 * Hides a response's scatter and free-spin data and later puts it back. CorrectResponse saves the
 * free-spin count, the total and the scatter type, then clears them in the response.
 * RestoreResponse writes them back with IsScatter set, IsBegin true when count equals total, zero
 * win and a regular win type. Only one response's data is held at a time, so each RestoreResponse
 * uses whatever the last CorrectResponse saved.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot167.StateMachine
{
    internal class Slot167SpinResponseDetailsHolder
    {
        private int _totalFreeSpins;
        private string _scatterType;
        private int _currentFreeSpins;

        public void CorrectResponse(SpinResponse response)
        {
            response.IsScatter = false;
            // response.FreeSpins must not be null here; it is replaced with an empty FreeSpin a
            // few lines later.
            _currentFreeSpins = response.FreeSpins.Count;
            _totalFreeSpins = response.TotalFreeSpins;
            response.TotalFreeSpins = 0;
            response.FreeSpins = new FreeSpin();
            _scatterType = response.ScatterType;
            response.ScatterType = null;
        }

        public void RestoreResponse(SpinResponse response)
        {
            response.IsScatter = true;
            response.FreeSpins = new FreeSpin {Count = _currentFreeSpins, IsBegin = _currentFreeSpins == _totalFreeSpins};
            response.TotalFreeSpins = _totalFreeSpins;
            response.ScatterType = _scatterType;
            response.WinAmount = 0;
            response.WinType = ExtraWinType.Regular;
        }
    }
}
