using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Active in Sherlock's spins: the free spins that follow the competitive ones (mode 2) when Sherlock has at least
    /// Irene's points (as Slot214CompetitiveFreeSpinsComponent starts his spins).
    /// </summary>
    internal class Slot214SherlockSpinsActivityDetector : IActivityEngineDetector
    {
        private const int CharacterSpinsModeId = 2;
        private const int SherlockPointsId = 8;
        private const int IrenePointsId = 9;

        public bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            return current != null
                   && current.freeSpinModeId == CharacterSpinsModeId
                   && current.GetProgressValue(SherlockPointsId) >= current.GetProgressValue(IrenePointsId);
        }
    }
}
