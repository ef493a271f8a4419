/*
 * Satisfied when any win line includes the wild icon, the response is not a scatter and
 * TotalFreeSpins is above zero; the previous response is ignored. Icon positions are resolved
 * through GetIconByPosition.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot275.Config;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot275.ExtraWinLine
{
  public class Slot275WildWinLineCondition<TResponse> : IResponseCondition<TResponse> where TResponse : SpinResponse
  {
    private readonly Slot275IconsConfig _config;

    public Slot275WildWinLineCondition(Slot275IconsConfig config)
    {
      _config = config;
    }

    public bool IsSatisfied(TResponse current, TResponse previous)
    {
      var isWild = current.WinLines.Any(x => x.IconsIndexes.Any(y => current.GetIconByPosition(y) == _config.WildIconId));
      return isWild && !current.IsScatter && current.TotalFreeSpins > 0;
    }
  }
}
