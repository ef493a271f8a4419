/*
 * Full bomb strike game state for one board. It carries bomb counts and capacity, the number of
 * targets to destroy and the target list, prizes, boosters, the round, the bomb multiplier and a
 * welcomed flag. The nested types describe boosters, prizes with coins and benefit rewards, and
 * targets with a grid position, health and timers.
 */
using Slots.Common.API.Model.Reward;
using System.Collections.Generic;
namespace Slots.Common.API.Model.BombStrike
{
    public class BombStrikeProgressResponse
    {
        public int BoardId { get; set; }
        public int RegularBombs { get; set; }
        public int PurchasedBombs { get; set; }
        public int BombCapacity { get; set; }
        public int TargetsToDestroy { get; set; }
        /// <summary>
        /// Prizes is an IEnumerable while Targets is an IList, so only the targets support indexing
        /// and counting without enumeration.
        /// </summary>
        public IEnumerable<PrizeInfo> Prizes { get; set; }
        public IList<ShipData> Targets { get; set; }
        public BoostersData Booster { get; set; }
        public bool Welcomed { get; set; }
        public long GameTime { get; set; }
        public int Round { get; set; }
        public int BombMultiplier { get; set; }
    }

    /// <summary>
    /// Booster stock: mega bomb and freeze counts, plus how long a freeze lasts.
    /// </summary>
    public class BoostersData
    {
        public int MegaBombs { get; set; }
        public int Freezes { get; set; }
        public long FreezeDuration { get; set; }
    }

    public class PrizeInfo
    {
        public string Type { get; set; }
        public double Coins { get; set; }
        public List<BenefitInfo> Rewards { get; set; }
    }

    /// <summary>
    /// A target; Health is kept next to TotalHealth, and Destroyed is a separate flag that nothing
    /// here derives from Health.
    /// </summary>
    public class ShipData
    {
        public int Id { get; set; }
        public string Type { get; set; }
        public Position Coordinate { get; set; }
        public int Health { get; set; }
        public int TotalHealth { get; set; }
        public long TimeLeft { get; set; }
        public long TimeToRepair { get; set; }
        public bool Destroyed { get; set; }
    }

    /// <summary>
    /// Integer X and Y grid coordinates of a target.
    /// </summary>
    public class Position
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}
