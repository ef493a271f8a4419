/*
 * Start-popup data for this slot: adds the multiplier to the base DTO and passes the respin count
 * twice, with 0 as the third base argument.
 */
using TelmeRia.Shared.Popups.ReSpins.Data.Start;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.StartRespins
{
    public class Slot333StartRespinsPopupDto : StartReSpinPopupDto
    {
        public int Multiplier { get; }
        
        public Slot333StartRespinsPopupDto(int multiplier, int currentReSpinsCount) : base(currentReSpinsCount, currentReSpinsCount, 0)
        {
            Multiplier = multiplier;
        }
    }
}
