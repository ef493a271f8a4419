/*
 * Default icon ids for this slot; AllJackpotIcons is JackpotIcons plus JackpotTriggerId, so
 * changing one id means updating both lists.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot275.Config
{
  public class Slot275IconsConfig
  {
    public int WildIconId { get; set; } = 2;
    public int OutOfLineIconId { get; set; } = 12;
    public int JackpotTriggerId { get; set; } = 13;
    public IList<int> IconsOrderList { get; set; } = new List<int> {2};
    public IList<int> JackpotIcons { get; set; } = new List<int> {14, 15, 16};
    public IList<int> AllJackpotIcons { get; set; } = new List<int> {13, 14, 15, 16};
  }
}
