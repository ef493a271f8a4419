namespace Slots.Common.Models
{
    /// <summary>
    /// What maintenance_duration_left.php answers: the seconds left until the maintenance ends.
    /// </summary>
    public class MaintenanceDurationLeftServerData
    {
        public int secondsLeft { get; set; }
    }
}
