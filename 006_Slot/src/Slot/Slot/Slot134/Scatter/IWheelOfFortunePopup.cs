using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot134.Scatter
{
    /// <summary>
    /// The slot 134 wheel of fortune popup: its sectors for the bet, showing, and the wheel's rotation until it stops
    /// on the scatter response's choice.
    /// </summary>
    public interface IWheelOfFortunePopup : IPopupV3<Unit>
    {
        void InitSectors(long totalBet, float[] multipliers);

        Task ShowAsync();

        Task<int> StartRotateAsync();

        Task StopRotateAsync(ScatterResponse response);
    }
}
