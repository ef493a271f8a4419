/*
 * Declares a handler delegate that receives an experience count as a double.
 */
namespace Slots.Common.Machines
{
  public delegate void ExperienceChangedEventHandler(double count);
}
