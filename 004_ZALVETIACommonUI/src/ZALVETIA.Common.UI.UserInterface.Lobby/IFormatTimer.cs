namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
    /// <summary>
    /// A view that shows a countdown in one of the timer formats (hours-minutes-seconds, days-hours, ...).
    /// </summary>
    public interface IFormatTimer
    {
    }
}
