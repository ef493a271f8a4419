/*
 * Turns the current spin's scatter win into a free-spins multiplier. The first win line flagged as
 * scatter is used. Three scatter icons give 1, and each further icon adds 1. With no scatter line,
 * or with fewer than three icons, the multiplier stays 1.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot367.FreeSpins
{
    public class Slot357FreeSpinsMultiplierProvider
    {
        private const int InitialCombinations = 3;
        private const int DefaultMultiplier = 1;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot357FreeSpinsMultiplierProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public int GetMultiplier()
        {
            var scatterWinLine = _responseProvider.Current.WinLines.FirstOrDefault(w => w.IsScatter);
            if (scatterWinLine != null && scatterWinLine.IconsIndexes.Count >= InitialCombinations)
            {
                // Five scatter icons give 5 - 3 + 1 = 3, and exactly three give 1.
                return scatterWinLine.IconsIndexes.Count - InitialCombinations + DefaultMultiplier;
            }
            return DefaultMultiplier;
        }
    }
}
