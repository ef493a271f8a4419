/*
 * Carries a game id, an extra pick balance and a cap.
 */
using Slots.Common.API.Model.ExtraPick;
using Slots.Common.API.Model.DragonRun.DTO;

namespace Slots.Common.API.Model.DragonRun.Messaging
{
    public class DragonRunGameAvailableEventModel
    {
        public long GameId { get; set; }
        
        public ExtraPickBalanceDto ExtraPickBalance { get; set; }

        /// <summary>
        /// Same int.MaxValue default as the side panel response's Cap.
        /// </summary>
        public int Cap { get; set; } = int.MaxValue;
    }
}
