using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot261.ScatterGame;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>268's scatter game choice: 261's (asked of the server by 277's scatter game requestor).</summary>
    public class Slot268ScatterGameDataProvider : Slot261ScatterGameDataProvider
    {
        public Slot268ScatterGameDataProvider(Slot277ScatterGameRequestor scatterGameRequestor, IResponseProvider<SpinResponse> spinResponseProvider)
            : base(scatterGameRequestor, spinResponseProvider)
        {
        }
    }
}
