namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>The boost that a scatter (pick) game gave: its type (as "WHEEL", "COINS", "STARS") and value.</summary>
    public class ScatterGameBoostItem
    {
        public string BoostType { get; set; }
        public double BoostValue { get; set; }
    }
}
