namespace TelmeRia.Shared.Maas.Model.Bet
{
    // The bet the server says the round is played at, and its mode (a BetType value).
    public class TypedBetDto
    {
        public long Value { get; set; }
        public string Mode { get; set; }
    }

    public class TypedBetModel
    {
        public long Value { get; set; }
        public BetType BetType { get; set; }
    }
}
