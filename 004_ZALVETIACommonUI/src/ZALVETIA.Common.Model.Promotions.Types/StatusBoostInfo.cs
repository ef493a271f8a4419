namespace ZALVETIA.Common.Model.Promotions.Types
{
    /// <summary>
    /// The status boost promotion shown on the top panel: its state and the status points multiplier.
    /// </summary>
    public class StatusBoostInfo
    {
        public StatustBoostState State { get; set; }

        public int PointsMultiplier { get; set; }
    }
}
