using TelmeRia.Slot.Interfaces;

namespace TelmeRia.Slot.Slot.Slot137.Respins
{
    /// <summary>
    /// The reel engines of slot 137: 0 is the regular slot, 4 the animation engine (Slot145 and Slot287 name it so),
    /// the ones between are the respin engines (one line each).
    /// </summary>
    internal class Slot137RespinHelper : IRespinHelper
    {
        private const int RegularEngineIndex = 0;
        private const int AnimEngineIndex = 4;

        public bool IsRespinEngine(int index)
        {
            return index != RegularEngineIndex && index != AnimEngineIndex;
        }
    }
}
