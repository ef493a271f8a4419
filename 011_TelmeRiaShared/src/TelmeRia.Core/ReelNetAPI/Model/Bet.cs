namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>
    /// The bet a spin was made with.
    /// </summary>
    public class Bet
    {
        public int Id { get; set; }
        public long Value { get; set; }
        public string BetType { get; set; }
        public int Mode { get; set; }

        public override string ToString() => Value.ToString();
    }
}
