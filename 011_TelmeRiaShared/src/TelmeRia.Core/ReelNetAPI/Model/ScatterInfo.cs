namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>
    /// One choice of a scatter game.
    /// </summary>
    public class ScatterInfo
    {
        public int Id { get; set; }
    }
}
