namespace TelmeRia.Shared.Maas.Api.Dto
{
    /// <summary>
    /// The lines count block of a Maas start game response (Slot409StartGameRouteProvider reads linesCount).
    /// </summary>
    public class LinesCount
    {
        public int linesCount { get; set; }
    }
}
