namespace Slots.Common.API.Model.PrizeGame
{
    /// <summary>The user-state request of the prize picker: the game type and where the call comes from.</summary>
    public class PrizeGameGetRequest
    {
        public string gametype;
        public string source;
    }

    /// <summary>The pick request of the prize picker: the game type and the picked position.</summary>
    public class PrizeGamePickRequest
    {
        public string gameType;
        public int position;
    }

    /// <summary>The collect request of the prize picker: the game type and the position collected.</summary>
    public class PrizeGameCollectRequest
    {
        public string gametype;
        public int position;
    }
}
