/*
 * Holds the delay ShowParallelWinAsync waits after its line animations.
 */
namespace TelmeRia.Slot.Slot.Slot275.Config
{
  public class Slot275WinLinesConfig
  {
    public int LightingAnimationDelay { get; set; }
  }
}
