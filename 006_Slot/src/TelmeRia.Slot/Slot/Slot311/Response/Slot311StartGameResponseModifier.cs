using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelNetAPI.Modifiers;

namespace TelmeRia.Slot.Slot.Slot311
{
    /// <summary>
    /// Slot 311's start answer: when it holds the last spin (the game goes on in free spins), the reels shown at start
    /// are that spin's, so its sticky wilds and scatter icons stand where the recovery finds them. A guess from the name.
    /// </summary>
    public class Slot311StartGameResponseModifier : IStartGameResponseModifier
    {
        public void Modify(StartGameResponse response)
        {
            if (response.SpinResponse?.ViewReels != null && response.SpinResponse.ViewReels.Count > 0)
            {
                response.InitialReels = response.SpinResponse.ViewReels;
            }
        }
    }
}
