namespace Slots.Common.Models
{
    /// <summary>
    /// The seconds left until the maintenance ends, read from the maintenance service's answer.
    /// </summary>
    public class MaintenanceSecondsLeft
    {
        public int SecondsLeft { get; }

        public MaintenanceSecondsLeft(MaintenanceDurationLeftServerData serverData)
        {
            SecondsLeft = serverData != null ? serverData.secondsLeft : 0;
        }
    }
}
