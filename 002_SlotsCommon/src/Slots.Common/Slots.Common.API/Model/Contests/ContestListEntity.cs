/*
 * One contest as listed for a user: status, type, player counts, game type and subtype ids,
 * duration, jackpot, level range and name, with two nested enums for status and type.
 */
using System.Collections.Generic;
namespace Slots.Common.API.Model.Contests
{
    public class ContestListEntity
    {
        public double Ttf { get; set; }
        public ContestStatus Status { get; set; }
        public ContestType Type { get; set; }
        public int SubContestId { get; set; }
        public long TotalPlayersCount { get; set; }
        public long PassedEligibilityThreshold { get; set; }
        public List<int> GameSubtypeId { get; set; }
        public int LogoGameSubTypeId { get; set; }
        public long GameTypeId { get; set; }
        public long Duration { get; set; }
        public double Jackpot { get; set; }
        public long FromLevel { get; set; }
        public long ToLevel { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Closed is 0, so an unset Status reads as Closed.
        /// </summary>
        public enum ContestStatus
        {
            Closed = 0,
            Running = 1
        }

        /// <summary>
        /// HallOfFame is 0, so an unset Type reads as HallOfFame.
        /// </summary>
        public enum ContestType
        {
            HallOfFame = 0,
            Daily = 1,
            Weekly = 2,
            GeneralContests = 3
        }
    }
}
