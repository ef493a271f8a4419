/*
 * Reports free spins as inactive on the first and the last free spin. When there is no previous
 * response, it uses the base check alone.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    internal class Slot154FreeSpinsActivityEngineDetector : FreeSpinsActivityEngineDetector
    {
        public override bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous)
        {
            //На init еще нет данные о предыдущих спинах, поэтому отключаем проверку
            if (previous == null) 
                return base.IsActive(current);

            // Both checks compare the current response with the previous one.
            if (IsFirstFreeSpin(current, previous) || IsLastFreeSpin(current, previous))
                return false;

            return base.IsActive(current);
        }
    }
}
