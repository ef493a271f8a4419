/*
 * Carries a hit timer, an extra pick balance and a cap.
 */
using Slots.Common.API.Model.ExtraPick;

namespace Slots.Common.API.Model.DragonRun.DTO
{
    public class DragonRunLeftSidePanelInfoResponse
    {
        public long TimeToHit { get; set; }
        
        public ExtraPickBalanceDto ExtraPickBalance { get; set; }

        /// <summary>
        /// Defaults to int.MaxValue, not 0, when never assigned.
        /// </summary>
        public int Cap { get; set; } = int.MaxValue;
    }
}
