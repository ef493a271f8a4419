/*
 * Event payload that carries the re-spin count and the multiplier won from a wheel.
 */
namespace TelmeRia.Slot.Slot.Slot333
{
  public class Slot333Events
  {
    public class RespinsWonFromWheel
    {
      public int RespinsCount { get; }
      public int Multiplier { get; }

      public RespinsWonFromWheel(int respinsCount, int multiplier)
      {
        RespinsCount = respinsCount;
        Multiplier = multiplier;
      }
    }
  }
}
