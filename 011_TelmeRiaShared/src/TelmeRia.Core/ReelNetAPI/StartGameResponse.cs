using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI
{
    /// <summary>
    /// What the slot starts with: the last spin (to recover), the reels to show, the bets and the pay table.
    /// </summary>
    public class StartGameResponse
    {
        public SpinResponse SpinResponse { get; set; }
        public List<List<int>> InitialReels;
        public List<List<int>> SpinedReels;
        public IReadOnlyDictionary<int, PayTableItem> Paytable { get; set; } = new Dictionary<int, PayTableItem>();
        public List<GameFeatureModel> GameFeatures { get; set; } = new List<GameFeatureModel>();
        public int LinesCount { get; set; }
        public double TypedBetValue { get; set; }
        public bool HasBonus { get; set; }
        /// <summary>The free spins left at the start (those of the last spin).</summary>
        public int CurrentFreeSpins => SpinResponse?.CurrentFreeSpins ?? 0;
    }

    /// <summary>The prizes of one icon by the number of icons in a win.</summary>
    public class PayTableItem
    {
        /// <summary>The icon id (the server's paytable item id, the key of <see cref="StartGameResponse.Paytable"/>).</summary>
        public int Id { get; set; }
        public List<long> Prizes { get; set; } = new List<long>();
    }

    /// <summary>A bet or bet-related option the game offers.</summary>
    public class GameFeatureModel
    {
        public int Id { get; set; }
        public GameFeatureType Type { get; set; }
        public long Value { get; set; }
        public int LevelId { get; set; }
    }

    public enum GameFeatureType
    {
        Bet,
        FreeSpinBet,
        LineBet,
        BetStep,
        BetSelect,
        UserSpecific,
        BET,
        bet,
        client_available_bets,
        betVariants
    }
}
