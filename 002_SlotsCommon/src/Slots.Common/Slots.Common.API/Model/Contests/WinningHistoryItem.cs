/*
 * One past contest win: instance id, rank, amount, end timestamp, logo subtype id and the game
 * subtypes involved.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Contests
{
    public class WinningHistoryItem
    {
        public long ContestInstanceId { get; set; }
        public int Rank { get; set; }
        public long Amount { get; set; }
        public long ContestEndTs { get; set; }
        public int LogoGameSubTypeId { get; set; }
        public IEnumerable<int> GameSubType { get; set; }
    }
}
