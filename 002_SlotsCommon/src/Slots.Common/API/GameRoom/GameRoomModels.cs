/*
 * Data shapes that GameRoomApi's responses are cast into. They cover room info with a token
 * balance and end time, a game list entry with its status flags, and the reward from closing a
 * promo.
 */
namespace Slots.Common.API.GameRoom
{
    public class StatusResponse
    {
        public bool MainFeatureActive { get; set; }
        public bool Vip { get; set; }
        public bool Promo { get; set; }
        public bool NewGame { get; set; }
        public bool ComingSoon { get; set; }
        public bool Maintenance { get; set; }
        public bool Ftue { get; set; }
        public bool Locked { get; set; }
    }

    /// <summary>
    /// One entry of the list returned by GetGamesAsync. MaxWin and LastPlayedTs are long, while
    /// MinBet is int.
    /// </summary>
    public class GameResponse
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public StatusResponse Status { get; set; }

        public int MinBet { get; set; }

        public long MaxWin { get; set; }

        public long LastPlayedTs { get; set; }
    }

    public class GameRoomInfoResponse
    {
        public int TokensBalance { get; set; }

        public long EndTs { get; set; }
    }

    public class GameRoomPromoCloseResponse
    {
        public int Tokens { get; set; }

        public long Coins { get; set; }
    }
}
