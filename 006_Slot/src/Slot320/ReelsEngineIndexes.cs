namespace TelmeRia.Slot.Slot.Slot320
{
  /// <summary>
  /// Reel engines of Slot320, each the first engine of its slot switcher mode (Slot320CustomConfig.SlotSwitchers):
  /// Main is the regular 5x3 engine (mode 0), Bonus the re-spins engines 1-4 (mode 1, Slot320Constants.RespinsReelsEngineIndexes).
  /// </summary>
  public enum ReelsEngineIndexes
  {
    Main = 0,
    Bonus = 1
  }
}
