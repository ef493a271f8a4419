/*
 * Declares two empty marker message types, BonusCanceled and BetFeatureSelected.
 */
namespace TelmeRia.Slot.Slot.Slot221
{
  public class Slot221Events
  {
    public class BonusCanceled
    {
    }

    public class BetFeatureSelected
    {
    }
  }
}
