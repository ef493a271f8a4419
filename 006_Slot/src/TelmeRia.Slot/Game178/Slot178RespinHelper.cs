using TelmeRia.Slot.Interfaces;

namespace TelmeRia.Slot.Slot.Slot178
{
    /// <summary>
    /// The reel engines of slot 178 and the slots built on it: the regular engine and the animation engine are given
    /// (Slot178Constants: 0 and 5), the ones between are the respin engines, as Slot137RespinHelper counts them.
    /// </summary>
    internal class Slot178RespinHelper : IRespinHelper
    {
        private readonly int _regularEngineIndex;
        private readonly int _animEngineIndex;

        public Slot178RespinHelper(int regularEngineIndex, int animEngineIndex)
        {
            _regularEngineIndex = regularEngineIndex;
            _animEngineIndex = animEngineIndex;
        }

        public bool IsRespinEngine(int index)
        {
            return index != _regularEngineIndex && index != _animEngineIndex;
        }
    }
}
